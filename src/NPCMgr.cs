using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// NPCs of the running mission by group (npc0, npc1, npc2), the mission's objectives and their
/// progress, the destroy score and the lifetime counters kept in the save file.
/// </summary>
public class NPCMgr : MonoBehaviour
{
	public GameObject[] Objects;

	public static long InfantryKilled = 0;
	public static long VehiclesDestroyed = 0;
	public static long AircraftsDestroyed = 0;
	public static long BuildingsDestroyed = 0;

	public List<NPCCtl> npc0 = new List<NPCCtl>();
	public List<NPCCtl> npc1 = new List<NPCCtl>();
	public List<NPCCtl> npc2 = new List<NPCCtl>();

	public bool Move_OnOff = false;
	public bool Kill_OnOff = false;
	public bool Score_OnOff = false;
	public bool Protect_OnOff = false;

	public int Move_SucCondition = 0;
	public int Move_SucConditionCur = 0;

	public int[] Kill_TgGroup1 = new int[0];
	public int[] Kill_TgGroup2 = new int[0];
	public int[] Kill_TgGroup3 = new int[0];
	public int Kill_SucCondition1 = 0;
	public int Kill_SucCondition1Cur = 0;
	public int Kill_SucCondition2 = 0;
	public int Kill_SucCondition2Cur = 0;
	public int Kill_SucCondition3 = 0;
	public int Kill_SucCondition3Cur = 0;

	public int Score_SucCondition = 0;
	public int Score_SucConditionCur = 0;

	public int[] Protect_TgGroup1 = new int[0];
	public int[] Protect_TgGroup2 = new int[0];
	public int[] Protect_TgGroup3 = new int[0];
	public int Protect_SucCondition1 = 0;
	public int Protect_SucCondition1Cur = 0;
	public int Protect_SucCondition2 = 0;
	public int Protect_SucCondition2Cur = 0;
	public int Protect_SucCondition3 = 0;
	public int Protect_SucCondition3Cur = 0;

	public int DScore = 0;

	public void Init()
	{
	}

	public GameObject Create(int index, Vector3 pos, Quaternion rot)
	{
		return null;
	}

	public void SetCheckResult(int missionIdx)
	{
	}

	public void CheckResult()
	{
	}

	public bool CheckKill(NPCCtl npc)
	{
		return false;
	}

	public bool CheckProtect(NPCCtl npc)
	{
		return false;
	}

	public void AddCnt(int tableIndex)
	{
	}

	public void AddDScore(int score)
	{
	}
}
