using UnityEngine;

/// <summary>
/// Spawns effect prefabs from the Objects array by index. Create's effects remove themselves after
/// lifeTime seconds; CreateDontDelete's stay until their caller destroys them.
/// </summary>
public class EffectMgr : MonoBehaviour
{
    public GameObject[] Objects;
    public float lifeTime = 3.0f;

    void Start()
    {
        // Kept across battles like the other manager scenes.
        DontDestroyOnLoad(this.gameObject);
    }

    public GameObject Create(int idx, Vector3 pos)
    {
        GameObject clone = CreateDontDelete(idx, pos);
        if (null != clone)
            Destroy(clone, lifeTime);
        return clone;
    }

    public GameObject CreateDontDelete(int idx, Vector3 pos)
    {
        if (0 <= idx && idx < Objects.Length && Objects[idx] != null)
            return Instantiate(Objects[idx], pos, Quaternion.identity) as GameObject;

        Debug.Log("EffectMgr Create Idx Error!:: " + idx);
        return null;
    }
}
