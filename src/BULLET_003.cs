/*
 * A rocket that flies straight until it has covered a set range and is then handed to the physics
 * engine. Its hit check, against terrain or an NPC on another layer, widens its collider, spawns
 * effect 13 and removes it 0.2 s later. Update replaces the base movement rather than calling it,
 * so this class keeps its own copy of the translate and lifetime steps.
 */
using UnityEngine;

public class BULLET_003 : BulletBase
{
	/// <summary>
	/// Spawn position, used to measure how far the rocket has travelled.
	/// </summary>
	private Vector3 startPoint;
	
	// Use this for initialization
	protected new void Start () {
		
		if( Debug.isDebugBuild )	Debug.Log("Start() " + this.gameObject.name );
		base.Start();
		startPoint = gameObject.transform.position;
		// The range comes from the fighter table row of the current airplane; Range must be set
		// after base.Start, because that call caches bulletCtl.
		this.bulletCtl.Range = TableMgr.fighter[TagMgr.AirplaneCtl.tableIndex].RocketRange;
	}
	
	// Update is called once per frame
	protected new void Update () {
		if( Debug.isDebugBuild ) Debug.Log("Update() " + this.gameObject.name );
		
		
		// Range -1 marks physics mode: after the switch below the rocket stops translating and
		// only its Rigidbody moves it.
		if( this.bulletCtl.Range != -1f )
		{
			transform.Translate(trans *  bulletCtl.speed * Time.deltaTime);
			
			// 最大距離に達した
			if( this.bulletCtl.Range < Vector3.Distance( transform.position, startPoint ) )
			{
				// Setting the sentinel makes the switch happen once. Example: with range 300 at
				// speed 200, it happens on the first frame after about 1.5 s of flight.
				this.bulletCtl.Range = -1f;
				
				var rigidbody = gameObject.GetComponent<Rigidbody>();
				rigidbody.useGravity = true;
				rigidbody.isKinematic = false;
				
				// With the default speed 200 and rocketAddForce 10, the push along the rocket's
				// forward axis has magnitude 2000.
				rigidbody.AddForce( transform.forward*bulletCtl.speed *bulletCtl.rocketAddForce );
			}
		}
		
		
		this.bulletCtl.deleteTime -= Time.deltaTime;
		if( this.bulletCtl.deleteTime < 0f )
		{
			DestroyObject( this.gameObject );
		}
	}
	
	protected void CollisionEnter(string name,GameObject o)
	{
		if( Debug.isDebugBuild )	Debug.Log("OnCollisionEnter() " + this.gameObject.name );
		
		if( TagMgr.isTerrain(name) )
		{
			// Both hit branches enlarge the collider before the 0.2 s delayed destroy, so the
			// rocket's contact area is larger for its final moments.
			gameObject.GetComponent<SphereCollider>().radius = TagMgr.AirplaneCtl.RocketDRadius();
			TagMgr.EffectMgr.Create(13,transform.position);
			
			DestroyObject(gameObject,0.2f);
		}
		else if( TagMgr.isNPC(name) && this.gameObject.layer != o.layer )
		{
			gameObject.GetComponent<SphereCollider>().radius = TagMgr.AirplaneCtl.RocketDRadius();
			TagMgr.EffectMgr.Create(13,transform.position);
			
			DestroyObject(this.gameObject,0.2f);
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
