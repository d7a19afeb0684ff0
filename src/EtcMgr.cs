/*
 * Persists across scene loads and instantiates a prefab picked by index from Objects, logging the
 * bad index and returning null when it is out of range.
 */
using UnityEngine;

public class EtcMgr : MonoBehaviour
{
    public GameObject[] Objects;
    // Use this for initialization
    void Start()
    {
        DontDestroyOnLoad(this.gameObject);
    }

    public GameObject Create(int objectIdx, Vector3 pos, Quaternion rot)
    {
        if (0 <= objectIdx && objectIdx < Objects.Length && Objects[objectIdx] != null)
        {
            return Instantiate(Objects[objectIdx], pos, rot) as GameObject;
        }

        Debug.Log("EtcMgr Create Idx Error!:: " + objectIdx);
        return null;
    }

    /// <summary>
    /// Spawns at the prefab's own position and rotation; only the index range is checked here.
    /// </summary>
    public GameObject Create(int objectIdx)
    {
        if (0 <= objectIdx && objectIdx < Objects.Length)
        {
            return Instantiate(Objects[objectIdx]);
        }

        Debug.Log("EtcMgr Create Idx Error!:: " + objectIdx);
        return null;
    }
}
