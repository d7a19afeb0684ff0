/*
 * A bullet that moves and times out through BulletBase. When it touches anything tagged as
 * terrain, by trigger or physics contact, it spawns effect 11 where it is, and the hit does not
 * remove it.
 */
using UnityEngine;

public class BULLET_000 : BulletBase
{

	// Use this for initialization
	protected new void Start () {
		base.Start();
	}
	
	// Update is called once per frame
	protected new void Update () {
		base.Update();
	}

	protected void CollisionEnter(string name,GameObject o )
	{

		if( TagMgr.isTerrain(name) )
		{
			TagMgr.EffectMgr.Create(11,transform.position);
		}
	}

	protected void OnTriggerEnter(Collider other)
	{
		CollisionEnter(other.transform.tag,other.transform.gameObject);
	}

	protected void OnCollisionEnter(Collision other)
	{
		CollisionEnter(other.transform.tag,other.transform.gameObject);
	}
}
