/*
 * A bullet with no hit reaction of its own. It moves and times out through BulletBase and writes
 * debug-build logs on Start, on every frame and on each contact.
 */
using UnityEngine;

public class BULLET_002 : BulletBase {
	
	// Use this for initialization
	protected new void Start () {
		if( Debug.isDebugBuild )	Debug.Log("Start() " + this.gameObject.name );
		base.Start();
		
	}
	
	// Update is called once per frame
	protected new void Update () {
		if( Debug.isDebugBuild ) Debug.Log("Update() " + this.gameObject.name );
		base.Update();
	}
	
	protected void CollisionEnter(string name,GameObject o)
	{
		
		if( Debug.isDebugBuild )	Debug.Log("OnCollisionEnter() " + this.gameObject.name );
		// BulletBase's one-argument hook has an empty body, so in the shown code a contact only
		// produces the log above.
		CollisionEnter(name);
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
