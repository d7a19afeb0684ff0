/*
 * Static helpers that map the current fighter's group to rows of the episode and mission tables.
 * SetMissionUpdate fills missionIdx with the difficulty-0 missions of the selected episode, using
 * -1 for unused slots. CurrentMissionIdx adds the chosen difficulty to the selected entry, so a
 * higher difficulty picks a later mission row.
 */
using UnityEngine;

public class EpisodeCtl : MonoBehaviour {

  public GameObject[] episodes;
  public static int selectIdx = 0;
  // mission list
  public static int[] missionIdx = new int[100];

  /// <summary>
  /// Group 2 reads the episode table from row 4 on; any other group starts at row 0.
  /// </summary>
  public static int GetGroupToEniIdx(){
    int group = GetGroup ();
    int ret = 0;

    if (group == 2) {
      ret = 4;
    }

    return ret;
  }

  public static int GetGroup(){
    return TableMgr.fighter [TagMgr.MainPivot.GetTableIdx ()].Group;
  }

  // 현재 selectIdx의 미션 index
  public static int CurrentMissionIdx(){
    // For example, an entry of 12 with difficulty 2 gives row 14. The result is clamped to the
    // last row, and the tutorial replaces it with row 180 or 181 depending on the group.
    int idx = missionIdx[MissionInfoCtl.mSelectIdx] + DifficultyBtn.DifficultyLevel;

    if (idx > TableMgr.mission.Length - 1) {
      idx = TableMgr.mission.Length - 1;
    }

    if (MainUIMgr.isTutorial) {
      int group = GetGroup ();
      if (group == 1) {
        idx = 180;
      } else {
        idx = 181;
      }
    }

    return idx;
  }

  public static void SetMissionUpdate(){
    MissionInfoCtl.mSelectIdx = 0;

    for (int i = 0; i < missionIdx.Length; i++) {
      missionIdx[i] = -1;
    }

    int num = 0;

    for (int i = 0; i < TableMgr.mission.Length; i++)
    {
      // The episode row is selectIdx plus the group offset, so episode 1 for group 2 reads row 5.
      if (TableMgr.episode[selectIdx + GetGroupToEniIdx ()].EpiSodeNo == TableMgr.mission [i].EpisodeNo) {
        if(Debug.isDebugBuild)
        {
          Debug.Log (" EpiSodeNo : " + TableMgr.episode [selectIdx + GetGroupToEniIdx ()].EpiSodeNo);
          Debug.Log (" EpiSodeNo1: " + TableMgr.mission[i].EpisodeNo);
        }
        if(TableMgr.mission [i].DifficultyLevel == 0){
          // Slots fill in mission table order. More than 100 matching missions would index past
          // the array and throw.
          missionIdx[num++] = i;
          if(missionIdx[num -1] != -1){
            if(missionIdx[num-1] < TableMgr.mission_text.Length){
              Debug.Log (missionIdx[num-1] + "  " + TableMgr.mission_text[missionIdx[num-1]].MissOrder_Korean);
              Debug.Log ("TEX IDX : " + missionIdx[num-1]);
            }
            else{
              Debug.Log (missionIdx[num-1] + "  Error MissOrder_Korean");
            }
          }
        }
      }
    }

    if(Debug.isDebugBuild){
      Debug.Log ("TagMgr.MissionInfoCtl : " + TagMgr.MissionInfoCtl);
      Debug.Log ("mNum : " + num);
    }

    // UpdateMission runs only if a MissionInfoCtl has registered itself.
    if(TagMgr.MissionInfoCtl != null){
      TagMgr.MissionInfoCtl.UpdateMission ();
    }
  }
}
