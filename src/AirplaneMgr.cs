/*
 * Keeps an array of prefabs alive across scene loads and clones one by index, either at a given
 * position and rotation or at the prefab's own transform, logging and returning null for a bad
 * index.
 */
using UnityEngine;

public class AirplaneMgr : MonoBehaviour {
	//조종기 종류
	public GameObject[] Objects;
	// Use this for initialization
	void Start () {
		DontDestroyOnLoad(this.gameObject);
	}
	
	public GameObject Create(int objectIdx, Vector3 pos, Quaternion rot)
	{
		if(objectIdx < Objects.Length && objectIdx > -1 && Objects[objectIdx] != null)
		{
			return Instantiate(Objects[objectIdx], pos, rot) as GameObject;
		}
		Debug.Log("AirplaneMgr Create Idx Error!:: "+objectIdx);
		return null;
	}
	/// <summary>
	/// The index must lie in 0 to Length-1, and this overload does not check the slot for null.
	/// </summary>
	public GameObject Create(int objectIdx)
	{
		if(objectIdx < Objects.Length && objectIdx > -1)
		{
			return Instantiate(Objects[objectIdx]);
		}
		Debug.Log("AirplaneMgr Create Idx Error!:: "+objectIdx);
		return null;
	}
}
