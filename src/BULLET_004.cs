/*
 * A bomb that falls through BulletBase movement. Its end phase starts once, when it comes within
 * startDis of the airplane's stored bomb target. At that point it widens its collider, nudges the
 * camera up, and destroys itself after endTime seconds. Any terrain or other-layer NPC contact
 * spawns effect 12 but does not remove the bomb.
 */
using UnityEngine;

public class BULLET_004 : BulletBase
{
	/// <summary>
	/// Trigger distance, in world units, to the bomb target's position.
	/// </summary>
	private float startDis = 20f;
	private bool isStart = true;
	private bool isEnd = false;
	
	/// <summary>
	/// Seconds between the end phase starting and removal; the BulletBase lifetime can still
	/// destroy the bomb first.
	/// </summary>
	private float endTime = 2f;
	
	private float up = 60f;
	private float forward=-20f;
	private float rotationDamping = 20f;
	private float positionDamping = 20f;
	private Vector3 Rot = new Vector3(65f, 0f, 0f);

	// Use this for initialization
	protected new void Start () {
		
	
		if( Debug.isDebugBuild )	Debug.Log("Start() " + this.gameObject.name );
		base.Start();
		
	}
	
	// Update is called once per frame
	protected new void Update () {
		if( Debug.isDebugBuild ) Debug.Log("Update() " + this.gameObject.name );
		
		base.Update();
		// Clearing isStart makes this block run once, even while the bomb stays inside the
		// distance.
		if( isStart && Vector3.Distance(TagMgr.AirplaneCtl.bombTargetBackup.transform.position, transform.position) < startDis ) 
		{
			isStart = false;
			isEnd = true;
			this.gameObject.GetComponent<SphereCollider>().radius = TagMgr.AirplaneCtl.BombDRadius();
			// A single upward offset; CameraCtl's smoothing then pulls the camera back.
			TagMgr.CameraCtl.SetShakeUpDown(1f);
		}
		
		if( isEnd )
		{
			// 終了カウント
			if( ( endTime-=Time.deltaTime ) < 0f )
			{
				DestroyObject(this.gameObject );
			}
		}
	}
	
	protected void CollisionEnter(string name,GameObject o)
	{
		if( Debug.isDebugBuild )	Debug.Log("OnCollisionEnter() " + this.gameObject.name );
		
		
		if( TagMgr.isTerrain(name) )
		{
			TagMgr.EffectMgr.Create(12,transform.position);
		}
		else if( TagMgr.isNPC(name) && this.gameObject.layer != o.layer )
		{
			TagMgr.EffectMgr.Create(12,transform.position);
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
