/*
 * A bullet that moves and expires through BulletBase. On trigger or physics contact it logs in
 * debug builds, calls the base one-argument hook, and spawns effect 11 if the other object is
 * terrain.
 */
using UnityEngine;

public class BULLET_001 : BulletBase {

	// Use this for initialization
	protected new void Start () {
		// Debug.isDebugBuild is true in the editor and in development builds, so release builds
		// skip these logs.
		if( Debug.isDebugBuild )	Debug.Log("Start() " + this.gameObject.name );
		base.Start();
	
	}
	
	// Update is called once per frame
	protected new void Update () {
		base.Update();
	}
	
	protected void CollisionEnter(string name,GameObject o)
	{
		
		if( Debug.isDebugBuild )	Debug.Log("OnCollisionEnter() " + this.gameObject.name );
		
		// 衝突してます
		CollisionEnter(name);
		
		
		if( TagMgr.isTerrain(name) )
		{
			TagMgr.EffectMgr.Create(11,transform.position);
		}
	}
	protected void OnTriggerEnter(Collider other)
	{
		CollisionEnter(other.transform.tag,other.transform.gameObject );
		
	}
	
	protected void OnCollisionEnter(Collision other)
	{
		CollisionEnter(other.transform.tag,other.transform.gameObject);
	}
	
}
