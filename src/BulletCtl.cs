/*
 * Per-bullet settings holder. Awake can strip its audio, and Start attaches the behavior class
 * picked by tableIndex. Those behaviors read and change speed, deleteTime, Range and
 * rocketAddForce here during flight.
 */
using UnityEngine;

public class BulletCtl : MonoBehaviour
{
	/// <summary>
	/// Values map directly onto tableIndex; Count is only a size marker.
	/// </summary>
	public enum TABLEINDEX : int
	{
		None= -1,
		BULLET_000 = 0,
		BULLET_001,
		BULLET_002,
		BULLET_003,
		BULLET_004,
		
		Count
	};
	
	/// <summary>
	/// Must be set on the prefab or before Start. -1, Count or any other out-of-range value
	/// attaches no behavior, so the bullet never moves.
	/// </summary>
	public int tableIndex= -1;
	protected BulletBase bulletBase;
	
	[HideInInspector]
	public float speed = 200f;
	[HideInInspector]
	public float deleteTime = 10f;
	
	[HideInInspector]
	public float Range = -1f;
	[HideInInspector]
	public float rocketAddForce = 10f;
	
	[HideInInspector]
	public int subHp;
	
	private void Awake()
	{
		// A soundEffect setting of 0 removes the AudioSource before it can play.
		if( TableMgr.soundEffect == 0 )
		{
			AudioSource  so  = this.gameObject.GetComponent<AudioSource>();
			if( so != null )
				DestroyObject(so);
		}
	}
	
	void Start()
	{
		// The added component runs its own Start before its first Update, and that is where it
		// fetches this BulletCtl.
		switch( (TABLEINDEX)this.tableIndex )
		{
		case TABLEINDEX.BULLET_000: this.bulletBase = this.gameObject.AddComponent<BULLET_000>(); break;
		case TABLEINDEX.BULLET_001: this.bulletBase = this.gameObject.AddComponent<BULLET_001>(); break;
		case TABLEINDEX.BULLET_002: this.bulletBase = this.gameObject.AddComponent<BULLET_002>(); break;
		case TABLEINDEX.BULLET_003: this.bulletBase = this.gameObject.AddComponent<BULLET_003>(); break;
		case TABLEINDEX.BULLET_004: this.bulletBase = this.gameObject.AddComponent<BULLET_004>(); break;
		case TABLEINDEX.None: break;
		}
	}
	
}
