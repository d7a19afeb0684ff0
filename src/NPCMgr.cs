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

	//보호대상이 더 잃을 수 있는 수 (TotalTarget - SucCondition), 0 아래면 실패
	int[] protectSpare = new int[3];

	//드랍 아이템: 박스 인덱스, 남은 수, 대상 npc (미션 DropItem_ 컬럼)
	int[] dropBox;
	int[] dropCnt;
	int[] dropNpc;

	//미션 결과가 이미 났는지
	bool isEnd;

	void Start()
	{
		DontDestroyOnLoad(this.gameObject);
	}

	/// <summary>
	/// Runs before the spots make their NPCs: the lists and score are emptied and the objectives
	/// are loaded now, so each NPC's Start already finds its mission icon.
	/// </summary>
	public void Init()
	{
		npc0.Clear();
		npc1.Clear();
		npc2.Clear();
		DScore = 0;

		TableMgr.Mission m = TableMgr.mission[EpisodeCtl.CurrentMissionIdx()];
		dropBox = Ids(m.DropItem_ItemIndex, 0);
		dropCnt = Ids(m.DropItem_Count, dropBox.Length);
		dropNpc = Ids(m.DropItem_NPC, dropBox.Length);

		SetCheckResult(EpisodeCtl.CurrentMissionIdx());
	}

	/// <summary>
	/// Spawns the NPC prefab of table row index; the mission's DropItem_NPC rows get their drop box
	/// until DropItem_Count is used up.
	/// </summary>
	public GameObject Create(int index, Vector3 pos, Quaternion rot)
	{
		if (index < 0 || index >= Objects.Length || Objects[index] == null)
		{
			Debug.Log("NPCMgr Create Idx Error!:: " + index);
			return null;
		}

		GameObject obj = Instantiate(Objects[index], pos, rot) as GameObject;
		NPCCtl npc = obj.GetComponent<NPCCtl>();
		npc.tableIndex = index;

		for (int i = 0; i < dropNpc.Length; i++)
		{
			if (dropNpc[i] == index && 0 < dropCnt[i])
			{
				dropCnt[i]--;
				npc.SetItemDropRate(dropBox[i]);
				break;
			}
		}
		return obj;
	}

	/// <summary>
	/// Loads the mission row's objectives with their progress at zero. The target groups are padded
	/// with -1 to one length, as NPCCtl.CheckIcon walks the three with one index.
	/// </summary>
	public void SetCheckResult(int missionIdx)
	{
		TableMgr.Mission m = TableMgr.mission[missionIdx];
		isEnd = false;

		Move_OnOff = 1 == m.Move_OnOff;
		Move_SucCondition = m.Move_SucCondition;
		Move_SucConditionCur = 0;

		Kill_OnOff = 1 == m.Kill_OnOff;
		int n = System.Math.Max(Ids(m.Kill_TgGroup1, 0).Length, System.Math.Max(Ids(m.Kill_TgGroup2, 0).Length, Ids(m.Kill_TgGroup3, 0).Length));
		Kill_TgGroup1 = Ids(m.Kill_TgGroup1, n);
		Kill_TgGroup2 = Ids(m.Kill_TgGroup2, n);
		Kill_TgGroup3 = Ids(m.Kill_TgGroup3, n);
		Kill_SucCondition1 = m.Kill_SucCondition1;
		Kill_SucCondition2 = m.Kill_SucCondition2;
		Kill_SucCondition3 = m.Kill_SucCondition3;
		Kill_SucCondition1Cur = Kill_SucCondition2Cur = Kill_SucCondition3Cur = 0;

		Score_OnOff = 1 == m.Score_OnOff;
		Score_SucCondition = m.Score_SucCondition;
		Score_SucConditionCur = 0;

		Protect_OnOff = 1 == m.Protect_OnOff;
		n = System.Math.Max(Ids(m.Protect_TgGroup1, 0).Length, System.Math.Max(Ids(m.Protect_TgGroup2, 0).Length, Ids(m.Protect_TgGroup3, 0).Length));
		Protect_TgGroup1 = Ids(m.Protect_TgGroup1, n);
		Protect_TgGroup2 = Ids(m.Protect_TgGroup2, n);
		Protect_TgGroup3 = Ids(m.Protect_TgGroup3, n);
		Protect_SucCondition1 = m.Protect_SucCondition1;
		Protect_SucCondition2 = m.Protect_SucCondition2;
		Protect_SucCondition3 = m.Protect_SucCondition3;
		Protect_SucCondition1Cur = Protect_SucCondition2Cur = Protect_SucCondition3Cur = 0;
		protectSpare[0] = m.Protect_TotalTarget1 - m.Protect_SucCondition1;
		protectSpare[1] = m.Protect_TotalTarget2 - m.Protect_SucCondition2;
		protectSpare[2] = m.Protect_TotalTarget3 - m.Protect_SucCondition3;

		if (null != TagMgr.MissionClear)
		{
			TagMgr.MissionClear.MissionUpdate();
		}
	}

	/// <summary>
	/// Shows the progress and ends the mission once: a lost protect target too many fails it at
	/// once; every objective met shows the touch prompt (InGame_GoLanding with isComplete).
	/// </summary>
	public void CheckResult()
	{
		if (null != TagMgr.MissionClear)
		{
			TagMgr.MissionClear.MissionUpdate();
		}

		if (isEnd || null == TagMgr.GameUIMgr)
		{
			return;
		}

		bool fail = Protect_OnOff && (protectSpare[0] < 0 || protectSpare[1] < 0 || protectSpare[2] < 0);
		bool clear = (Move_OnOff || Kill_OnOff || Score_OnOff || Protect_OnOff)
			&& (!Move_OnOff || Move_SucCondition <= Move_SucConditionCur)
			&& (!Kill_OnOff || (Kill_SucCondition1 <= Kill_SucCondition1Cur && Kill_SucCondition2 <= Kill_SucCondition2Cur && Kill_SucCondition3 <= Kill_SucCondition3Cur))
			&& (!Score_OnOff || Score_SucCondition <= Score_SucConditionCur)
			&& (!Protect_OnOff || (Protect_SucCondition1 <= Protect_SucCondition1Cur && Protect_SucCondition2 <= Protect_SucCondition2Cur && Protect_SucCondition3 <= Protect_SucCondition3Cur));

		if (fail || clear)
		{
			isEnd = true;
			Landing.isComplete = !fail;
			TagMgr.GameUIMgr.InGame_GoLanding();
		}
	}

	/// <summary>
	/// A dead NPC of a kill target group counts for that group, once.
	/// </summary>
	public bool CheckKill(NPCCtl npc)
	{
		if (0 < npc.hp)
		{
			return false;
		}
		npc.isCheckKill = true;

		if (Has(Kill_TgGroup1, npc.tableIndex))
		{
			Kill_SucCondition1Cur++;
		}
		else if (Has(Kill_TgGroup2, npc.tableIndex))
		{
			Kill_SucCondition2Cur++;
		}
		else if (Has(Kill_TgGroup3, npc.tableIndex))
		{
			Kill_SucCondition3Cur++;
		}
		else
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// A protect target counts once: saved at the end of its path (MOVE_OK), lost when it dies.
	/// </summary>
	public bool CheckProtect(NPCCtl npc)
	{
		int g = Has(Protect_TgGroup1, npc.tableIndex) ? 0 : Has(Protect_TgGroup2, npc.tableIndex) ? 1 : Has(Protect_TgGroup3, npc.tableIndex) ? 2 : -1;
		if (g < 0)
		{
			return false;
		}

		if (0 >= npc.hp)
		{
			protectSpare[g]--;
		}
		else if (npc.IsState(NPCCtl.STATE.MOVE_OK))
		{
			if (0 == g) Protect_SucCondition1Cur++;
			else if (1 == g) Protect_SucCondition2Cur++;
			else Protect_SucCondition3Cur++;
		}
		else
		{
			return false;
		}
		npc.isCheckProtect = true;
		return true;
	}

	/// <summary>
	/// A destroyed NPC. Neutral (group 0) ones are the move objective's checkpoints.
	/// </summary>
	public void AddCnt(int tableIndex)
	{
		if (Move_OnOff && 0 == TableMgr.npc[tableIndex].Group)
		{
			Move_SucConditionCur++;
			CheckResult();
		}
	}

	public void AddDScore(int score)
	{
		DScore += score;
		if (Score_OnOff)
		{
			Score_SucConditionCur += score;
			CheckResult();
		}
	}

	//"17,18" -> {17, 18}, padded with -1 to at least n entries
	static int[] Ids(string s, int n)
	{
		string[] w = s.Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);
		int[] ret = new int[System.Math.Max(n, w.Length)];
		for (int i = 0; i < ret.Length; i++)
		{
			ret[i] = i < w.Length ? int.Parse(w[i]) : -1;
		}
		return ret;
	}

	static bool Has(int[] group, int tableIndex)
	{
		return -1 < System.Array.IndexOf(group, tableIndex);
	}
}
