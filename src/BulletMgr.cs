/*
 * A prefab table for spawning bullets. It survives scene loads and clones entries by index,
 * logging and returning null when an index is rejected.
 */
using UnityEngine;

public class BulletMgr : MonoBehaviour {
	
	public GameObject[] Objects;
	
	// Use this for initialization
	void Start () {
		DontDestroyOnLoad( this.gameObject );
	}
	
	public GameObject Create(int objectIdx ,Vector3 pos,Quaternion rot)
	{
		
		// Rejects negative, too-large or empty-slot indices.
		if( objectIdx < Objects.Length && objectIdx > -1 && Objects[objectIdx] != null )
		{
			return Instantiate(Objects[objectIdx] , pos , rot ) as GameObject;
		}
		
		Debug.Log("BulletMgr Create Idx Error!:: " + objectIdx );
		return null;
	}
	
	/// <summary>
	/// Checks only the index range. The clone keeps the prefab's own stored position and rotation.
	/// </summary>
	public GameObject Create(int objectIdx )
	{
		
		if( objectIdx < Objects.Length && objectIdx > -1 )
		{
			return Instantiate(Objects[objectIdx] );
		}
		
		Debug.Log("BulletMgr Create Idx Error!:: " + objectIdx );
		return null;
	}
}
