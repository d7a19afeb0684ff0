/*
 * Keeps a scene-persistent list of prefabs and instantiates one by index, with or without a
 * position and rotation.
 */
using UnityEngine;

public class SpotMgr : MonoBehaviour {
	public GameObject[] Objects;
	
	void Start () {
		DontDestroyOnLoad (gameObject);
	}

	public GameObject Create(int objectIdx, Vector3 pos, Quaternion rot)
	{
		// Out-of-range indices and empty slots log and return null, so callers must check the
		// result.
		if(objectIdx<Objects.Length && objectIdx>-1 && Objects[objectIdx]!=null)
		{
			return Instantiate(Objects[objectIdx], pos, rot) as GameObject;
		}
		Debug.Log("SpotMgr Create Idx Error!:: "+objectIdx);
		return null;
	}
	
	public GameObject Create(int objectIdx)
	{
		if(objectIdx<Objects.Length && objectIdx>-1 && null!=Objects[objectIdx])
		{
			return Instantiate(Objects[objectIdx]);
		}
		Debug.Log("SpotMgr Create Idx Error!:: "+objectIdx);
		return null;
	}
	
}
