/*
 * Common movement and lifetime for every bullet behavior. Start caches the BulletCtl on the same
 * object and captures the airplane manager's forward vector once. Update moves along that fixed
 * vector and destroys the object when the lifetime runs out.
 */
using UnityEngine;

public abstract class BulletBase : MonoBehaviour {
	
	protected BulletCtl bulletCtl;
	protected Vector3 trans;

	protected  void Start () {
		this.bulletCtl = this.gameObject.GetComponent<BulletCtl>();
		// Captured only at spawn, so later turns of the airplane do not steer the bullet.
		trans = TagMgr.AirplaneMgr.transform.forward;
	}
	
	// Update is called once per frame
	protected  void Update () {
		// Translate defaults to local space, so trans is applied along the bullet's own axes.
		transform.Translate(trans *  bulletCtl.speed * Time.deltaTime);
		
		// Lifetime countdown. With the defaults of 10 s at speed 200, a bullet travels about 2000
		// units before it is destroyed.
		this.bulletCtl.deleteTime -= Time.deltaTime;
		if( this.bulletCtl.deleteTime < 0f )
		{
			DestroyObject( this.gameObject );
		}
	}
	
	protected void CollisionEnter(string name)
	{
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
