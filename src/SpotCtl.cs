/*
 * Chooses which child Spots take part in the current mission's difficulty and sets the time limit
 * for it. GetSpots reads the difficulty from the mission table, deactivates spots not flagged for
 * it, and then collects the spots still active. The chosen limit is left in LimitedTime, which is
 * not serialized, for callers to read after the call.
 */
using UnityEngine;

public class SpotCtl : MonoBehaviour {
	public enum MISSIONMODE
	{
		normal=0,
		hard,
		extreme
	}

	public int tableIndex = -1;  //TBL_ModeWaveInfo index
	public int episodeNumber = -1;  //에피 넘버
	public int missionNumber = -1; //미션
	public MISSIONMODE missionMode = MISSIONMODE.normal;
	Spot[] spot;
	public float NormalLimitedTime = 180;
	public float HardLimitedTime = 180;
	public float ExtremeLimitedTime = 180;
	[System.NonSerialized]
	public float LimitedTime;
	public Spot[] GetSpots()
	{
		// Re-read on every call, so LimitedTime tracks the current mission even after the spots
		// are cached.
		missionMode = (MISSIONMODE)TableMgr.mission[EpisodeCtl.CurrentMissionIdx()].DifficultyLevel;
		// Filtering runs only before the first result is cached; spots deactivated then stay
		// inactive.
		if(spot==null)
		{
			Spot[] Spots = gameObject.GetComponentsInChildren<Spot>();
			for(int i=0;i<Spots.Length;++i)
			{
				if(missionMode==MISSIONMODE.normal)
				{
					if(Spots[i].normal==false)
					{
						Spots[i].gameObject.SetActive(false);
					}
				}
				else if(missionMode==MISSIONMODE.hard)
				{
					if(Spots[i].hard==false)
					{
						Spots[i].gameObject.SetActive(false);
					}
				}
				else if(missionMode==MISSIONMODE.extreme)
				{
					if(Spots[i].extreme==false)
					{
						Spots[i].gameObject.SetActive(false);
					}
				}
			}
		}
		
		if(missionMode==MISSIONMODE.normal)
		{
			LimitedTime = NormalLimitedTime;
		}
		else if(missionMode==MISSIONMODE.hard)
		{
			LimitedTime = HardLimitedTime;
		}
		else if(missionMode==MISSIONMODE.extreme)
		{
			LimitedTime = ExtremeLimitedTime;
		}
		else
		{
			// Reached only when DifficultyLevel casts to a value outside the three defined modes.
			LimitedTime = 0;
		}
		// Without includeInactive this returns active children only, so the filtered-out spots are
		// left out.
		return spot = gameObject.GetComponentsInChildren<Spot>();
	}
}
