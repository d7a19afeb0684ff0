/*
 * Handles bullet hits on an NPC: trigger and physics collisions both pass the other object's tag
 * to CollisionEnter, where a bullet tag damages or destroys the NPC.
 */
using UnityEngine;

public class NPCBase : MonoBehaviour
{

    protected NPCCtl npcCtl;

    // Use this for initialization
    protected void Start()
    {
        npcCtl = gameObject.GetComponent<NPCCtl>();
    }

    // Update is called once per frame
    protected void Update()
    {

    }
    protected void CollisionEnter(string name)
    {

        if (TagMgr.isBullet(name))
        {
            // Table index 85 loses 20 hp per bullet and dies at zero or below; every other NPC
            // dies on its first hit.
            if (npcCtl.tableIndex == 85)//faith
            {
                npcCtl.hp -= 20;
                if (npcCtl.hp <= 0)
                {
                    TagMgr.NPCMgr.AddCnt(npcCtl.tableIndex);
                    MonoBehaviour.DestroyObject(this.gameObject);
                    // Unity defers DestroyObject to the end of the frame, so transform.position is
                    // still readable for the effect.
                    TagMgr.EffectMgr.Create(5, this.transform.position);
                }
                else
                {
                    TagMgr.EffectMgr.Create(20, this.transform.position);
                }
            }
            else
            {
                TagMgr.NPCMgr.AddCnt(npcCtl.tableIndex);
                MonoBehaviour.DestroyObject(this.gameObject);
                TagMgr.EffectMgr.Create(0, this.transform.position);
            }
        }
    }

    protected void OnTriggerEnter(Collider other)
    {
        CollisionEnter(other.transform.tag);
    }

    protected void OnCollisionEnter(Collision other)
    {
        CollisionEnter(other.transform.tag);
    }
}
