using UnityEngine;

/// <summary>
/// Base of the registries that live once per game (TagMgr).
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
}
