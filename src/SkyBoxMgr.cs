using UnityEngine;

/// <summary>
/// Sky boxes by the mission's Mission_skybox index.
/// </summary>
public class SkyBoxMgr : MonoBehaviour
{
	public GameObject[] Objects;

	//현재 미션의 스카이 박스 (씬과 함께 사라짐)
	GameObject sky;

	void Start()
	{
		DontDestroyOnLoad(this.gameObject);
	}

	public void Create(short skyboxIdx)
	{
		if (skyboxIdx < 0 || skyboxIdx >= Objects.Length || Objects[skyboxIdx] == null)
		{
			Debug.Log("SkyBoxMgr Create Idx Error!:: " + skyboxIdx);
			return;
		}

		if (null != sky)
		{
			Destroy(sky);
		}
		sky = Instantiate(Objects[skyboxIdx]);
	}
}
