using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// Mission list of the chosen episode; mSelectIdx is the mission picked in it. Each slot shows the
/// mission's title and whether it is locked or cleared at the chosen difficulty; Left and Right
/// move the pick between the open missions, whose order, story and description are shown. The start
/// button shows only while the pick is open.
/// </summary>
public class MissionInfoCtl : MonoBehaviour
{
	public static int mSelectIdx = 0;

	public UILabel missionOrder;
	public UILabel missionStory;
	public UILabel missionDesc;

	public UILabel[] missionTitle;
	public GameObject[] missionLock;
	public GameObject[] missionClear;
	public GameObject missionStart;

	void Awake()
	{
		TagMgr.MissionInfoCtl = this;
	}

	//처음 열릴 때 (SetMissionUpdate 가 아직 이 패널을 모를 때)
	void Start()
	{
		UpdateMission();
	}

	public void UpdateMission()
	{
		for (int i = 0; i < missionTitle.Length; i++)
		{
			int row = EpisodeCtl.missionIdx[i];
			missionTitle[i].gameObject.SetActive(-1 < row);
			if (-1 < row)
			{
				missionTitle[i].text = TableMgr.MissionText_MissTitle(TableMgr.mission[row].Mission_Text);
				missionLock[i].SetActive(0 == GetState(i));
				missionClear[i].SetActive(2 == GetState(i));
			}
		}

		//잠긴 미션은 고를 수 없음: 첫 열린 미션으로
		for (int i = 0; 0 == GetState(mSelectIdx) && i < missionTitle.Length; i++)
		{
			if (0 != GetState(i))
			{
				mSelectIdx = i;
			}
		}
		missionStart.SetActive(0 != GetState(mSelectIdx));

		int text = TableMgr.mission[EpisodeCtl.CurrentMissionIdx()].Mission_Text;
		missionOrder.text = TableMgr.MissionText_MissOrder(text);
		missionStory.text = TableMgr.MissionText_MissStory(text);
		missionDesc.text = TableMgr.MissionText_MissDesc(text);
	}

	public void Left()
	{
		Select(-1);
	}

	public void Right()
	{
		Select(1);
	}

	//dir 방향의 다음 열린 미션 (없으면 그대로)
	void Select(int dir)
	{
		for (int i = mSelectIdx + dir; 0 <= i && i < missionTitle.Length; i += dir)
		{
			if (0 != GetState(i))
			{
				mSelectIdx = i;
				break;
			}
		}
		UpdateMission();
	}

	/// <summary>
	/// The save byte of mission slot m of the chosen episode and difficulty (as SaveCheckResult
	/// writes it): 0 locked, 1 open, 2 cleared; 0 for an empty slot.
	/// </summary>
	byte GetState(int m)
	{
		if (m < 0 || m >= missionTitle.Length || EpisodeCtl.missionIdx[m] < 0)
		{
			return 0;
		}
		int idx = 36 * EpisodeCtl.selectIdx + 12 * DifficultyBtn.DifficultyLevel + 20 + m;
		return 1 == EpisodeCtl.GetGroup() ? Constant.Instance.saveData1[idx] : Constant.Instance.saveData2[idx];
	}
}
