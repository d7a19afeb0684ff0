using UnityEngine;

/// <summary>
/// Mission list of the chosen episode; mSelectIdx is the mission picked in it.
/// </summary>
public class MissionInfoCtl : MonoBehaviour
{
	public static int mSelectIdx = 0;

	public void UpdateMission()
	{
	}
}
