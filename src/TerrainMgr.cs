/*
 * Keeps an indexed prefab list alive across scene loads and instantiates entries by index,
 * optionally at a given pose.
 */
using UnityEngine;

public class TerrainMgr : MonoBehaviour
{
	public GameObject[] Objects;
	
	void Start ()
	{
		DontDestroyOnLoad(gameObject);
	}
	
	public GameObject Create (int objectIdx,Vector3 pos, Quaternion rot)
	{
		// Valid indexes run from 0 to Length - 1 with a non-null slot; with 4 prefabs, 4 or -1
		// logs and returns null.
		if(objectIdx < Objects.Length && objectIdx > -1 && Objects[objectIdx] != null)
		{
			return Instantiate (Objects[objectIdx],pos,rot) as GameObject;
		}
		
		Debug.Log("TerrainMgr Create Idx Error!:: "+objectIdx);
		return null;
	}
	
	public GameObject Create (int objectIdx)
	{
		// Same rule as the overload above: an empty slot logs and returns null.
		if(objectIdx < Objects.Length && objectIdx > -1 && Objects[objectIdx] != null)
		{
			return Instantiate (Objects[objectIdx]);
		}
		
		Debug.Log("TerrainMgr Create Idx Error!:: "+objectIdx);
		return null;
	}
}
