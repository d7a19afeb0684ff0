using UnityEngine;

/// <summary>
/// Marks a looping sound prefab; SoundMgr reaches its AudioSource through it.
/// </summary>
public class SoundCtl : MonoBehaviour
{
}
