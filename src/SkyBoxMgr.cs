using UnityEngine;

/// <summary>
/// Sky boxes by the mission's Mission_skybox index.
/// </summary>
public class SkyBoxMgr : MonoBehaviour
{
	public GameObject[] Objects;

	public void Create(short skyboxIdx)
	{
	}
}
