/*
 * Draws a minimap: marker objects are cloned under the map background for the player, each drop
 * item and each NPC in the three NPC lists, all hidden at first. Init must run after the drop-item
 * and NPC lists are filled, since it walks them only once. Every tenth unpaused frame, LateUpdate
 * maps each world position to map space by dividing x and z by 10 and negating z. A marker shows
 * only if its object is within Range of the player and its map point lies inside the drawable
 * square. The player marker is then placed and turned to the aircraft's heading.
 */
using UnityEngine;

public class Map : MonoBehaviour {
	
	public UISprite mapbg;
	
	public GameObject point1;
	public GameObject point2;
	public GameObject point3;
	
	public GameObject mark;
	
	public GameObject missionTarget;

	private GameObject playerMark;
	
	/// <summary>
	/// Shared loop counter for Init and LateUpdate; each loop resets it.
	/// </summary>
	int i=0;
			
	/// <summary>
	/// World-space distance from the aircraft beyond which a marker is hidden, checked before the
	/// map-square test.
	/// </summary>
	public float Range = 500f;
	
	/// <summary>
	/// Set in Awake so other scripts can reach it from their Start; Start sets the same reference
	/// again.
	/// </summary>
	void Awake() {
		TagMgr.Map = this;
	}

	void Start () {
		TagMgr.Map = this;
	}
	
	public void Init() 
	{
		playerMark = Instantiate(mark, Vector3.zero, Quaternion.identity) as GameObject;	
		playerMark.transform.parent = mapbg.transform;
		playerMark.transform.localScale = Vector3.one;
		playerMark.SetActive(false);
		
		for(i=0;i<TagMgr.DropItemMgr.dropItem.Count;i++)
		{
			AddDropItem(TagMgr.DropItemMgr.dropItem[i]);
		}
		for(i=0;i<TagMgr.NPCMgr.npc0.Count;i++)
		{
			AddNpc0(TagMgr.NPCMgr.npc0[i]);
		}
		for(i=0;i<TagMgr.NPCMgr.npc1.Count;i++)
		{
			AddNpc1(TagMgr.NPCMgr.npc1[i]);
		}
		for(i=0;i<TagMgr.NPCMgr.npc2.Count;i++)
		{
			AddNpc2(TagMgr.NPCMgr.npc2[i]);
		}
	}
	
	public void AddDropItem(DropItemCtl d)
	{
		d.mark = Instantiate(point3, Vector3.zero, Quaternion.identity) as GameObject;
		d.mark.transform.parent = mapbg.transform;
		d.mark.transform.localScale = Vector3.one;
		d.mark.SetActive(false);
	}
	
	/// <summary>
	/// NPCs of class IDX16 get no marker here, and LateUpdate skips entries without a mark; the
	/// rest use the mission-target marker when they have an icon, else point2.
	/// </summary>
	public void AddNpc0(NPCCtl n)
	{
		if(!n.isClass(NPCCtl.CLASS_IDX.IDX16))
		{
			if(n.icon != null)
			{
				n.mark = Instantiate(missionTarget, Vector3.zero, Quaternion.identity) as GameObject;
			}
			else
			{
				n.mark = Instantiate(point2, Vector3.zero, Quaternion.identity) as GameObject;
			}
			n.mark.transform.parent = mapbg.transform;
			n.mark.transform.localScale = Vector3.one;
			n.mark.SetActive(false);
		}
	}
	
	/// <summary>
	/// Like AddNpc0, but an NPC without an icon whose table Group equals the player's fighter Group
	/// gets point1 instead of point2.
	/// </summary>
	public void AddNpc1(NPCCtl n)
	{
		if(!n.isClass(NPCCtl.CLASS_IDX.IDX16))
		{
			if(n.icon != null)
			{
				n.mark = Instantiate(missionTarget, Vector3.zero, Quaternion.identity) as GameObject;
			}
			else if(TableMgr.fighter [TagMgr.AirplaneCtl.tableIndex].Group == TableMgr.npc [n.tableIndex].Group)
			{
				n.mark = Instantiate(point1, Vector3.zero, Quaternion.identity) as GameObject;
			}
			else
			{
				n.mark = Instantiate(point2, Vector3.zero, Quaternion.identity) as GameObject;
			}
			n.mark.transform.parent = mapbg.transform;
			n.mark.transform.localScale = Vector3.one;
			n.mark.SetActive(false);
		}
	}
	
	/// <summary>
	/// Same marker choice as AddNpc1, for the third NPC list.
	/// </summary>
	public void AddNpc2(NPCCtl n)
	{
		if(!n.isClass(NPCCtl.CLASS_IDX.IDX16))
		{
			if(n.icon != null)
			{
				n.mark = Instantiate(missionTarget, Vector3.zero, Quaternion.identity) as GameObject;
			}
			else if(TableMgr.fighter [TagMgr.AirplaneCtl.tableIndex].Group == TableMgr.npc [n.tableIndex].Group)
			{
				n.mark = Instantiate(point1, Vector3.zero, Quaternion.identity) as GameObject;
			}
			else
			{
				n.mark = Instantiate(point2, Vector3.zero, Quaternion.identity) as GameObject;
			}
			n.mark.transform.parent = mapbg.transform;
			n.mark.transform.localScale = Vector3.one;
			n.mark.SetActive(false);
		}
	}
	
	/// <summary>
	/// True when a map point lies strictly inside x 5..195 and y -195..-5, a 5-unit margin inside
	/// 0..200; in world units that is x and z between 50 and 1950.
	/// </summary>
	bool isRange(Vector3 v)
	{
        if(v.x > 5f && v.x < 195f && v.y > -195f  && v.y < -5f)
            return true;
		
		return false;
	}
	
	// Update is called once per frame
	void LateUpdate () 
	{
        if(TagMgr.GameMgr.isPause)
            return;

        // Markers are refreshed only on frames divisible by 10 and keep their last position and
        // visibility in between.
        if(Time.frameCount % 10 != 0)
            return;

        for(i=0;i<TagMgr.DropItemMgr.dropItem.Count;i++)
		{
            if(TagMgr.DropItemMgr.dropItem[i].mark != null)
            {
                // Example: a drop at world (800, y, 1200) within Range maps to (80, -120, 0),
                // inside the square, so it shows; at world x 2000 it maps to 200 and is hidden.
                if (Range > Vector3.Distance (TagMgr.AirplaneCtl.transform.position, TagMgr.DropItemMgr.dropItem[i].transform.position))
                {
                    TagMgr.DropItemMgr.dropItem[i].mark.transform.localPosition = new Vector3(TagMgr.DropItemMgr.dropItem[i].transform.position.x / 10f, -(TagMgr.DropItemMgr.dropItem[i].transform.position.z / 10f), 0f);
                    TagMgr.DropItemMgr.dropItem[i].mark.SetActive(isRange(TagMgr.DropItemMgr.dropItem[i].mark.transform.localPosition));
                }
                else
                {
                    TagMgr.DropItemMgr.dropItem[i].mark.SetActive(false);
                }
            }
        }
		for(i=0;i<TagMgr.NPCMgr.npc0.Count;i++)
		{
			// NPC entries may be null, so both the entry and its mark are checked.
			if(TagMgr.NPCMgr.npc0[i] != null && TagMgr.NPCMgr.npc0[i].mark != null)
			{
				if(Range > Vector3.Distance(TagMgr.AirplaneCtl.transform.position, TagMgr.NPCMgr.npc0[i].transform.position))
				{
					TagMgr.NPCMgr.npc0[i].mark.transform.localPosition = new Vector3(TagMgr.NPCMgr.npc0[i].transform.position.x / 10f, -(TagMgr.NPCMgr.npc0[i].transform.position.z / 10f), 0f);
					TagMgr.NPCMgr.npc0[i].mark.SetActive(isRange(TagMgr.NPCMgr.npc0[i].mark.transform.localPosition));
				}
				else
				{
					TagMgr.NPCMgr.npc0[i].mark.SetActive(false);
				}
			}
		}
		for(i=0;i<TagMgr.NPCMgr.npc1.Count;i++)
		{
			if(TagMgr.NPCMgr.npc1[i] != null && TagMgr.NPCMgr.npc1[i].mark != null)
			{
				if(Range > Vector3.Distance(TagMgr.AirplaneCtl.transform.position, TagMgr.NPCMgr.npc1[i].transform.position))
				{
					TagMgr.NPCMgr.npc1[i].mark.transform.localPosition = new Vector3(TagMgr.NPCMgr.npc1[i].transform.position.x / 10f, -(TagMgr.NPCMgr.npc1[i].transform.position.z / 10f), 0f);
					TagMgr.NPCMgr.npc1[i].mark.SetActive(isRange(TagMgr.NPCMgr.npc1[i].mark.transform.localPosition));
				}
				else
				{
					TagMgr.NPCMgr.npc1[i].mark.SetActive(false);
				}
			}
		}
		for(i=0;i<TagMgr.NPCMgr.npc2.Count;i++)
		{
			if(TagMgr.NPCMgr.npc2[i] != null && TagMgr.NPCMgr.npc2[i].mark != null)
			{
				if(Range > Vector3.Distance(TagMgr.AirplaneCtl.transform.position, TagMgr.NPCMgr.npc2[i].transform.position))
				{
					TagMgr.NPCMgr.npc2[i].mark.transform.localPosition = new Vector3(TagMgr.NPCMgr.npc2[i].transform.position.x / 10f, -(TagMgr.NPCMgr.npc2[i].transform.position.z / 10f), 0f);
					TagMgr.NPCMgr.npc2[i].mark.SetActive(isRange(TagMgr.NPCMgr.npc2[i].mark.transform.localPosition));
				}
				else
				{
					TagMgr.NPCMgr.npc2[i].mark.SetActive(false);
				}
			}
		}
        // The player mark is turned on only here, since Init creates it hidden. Init must have run
        // before the first refresh, or playerMark is null.
        playerMark.SetActive(true);
        // The aircraft's yaw becomes the marker's z rotation, offset by 180 degrees.
        playerMark.transform.localRotation = Quaternion.Euler(new Vector3(0f, 0f, TagMgr.AirplaneCtl.transform.localEulerAngles.y - 180f));
        playerMark.transform.localPosition = new Vector3(TagMgr.AirplaneCtl.transform.position.x / 10f, -(TagMgr.AirplaneCtl.transform.position.z / 10f), 0f);
	}
}
