/*
 * Builds the custom-mission button list for the current fighter's group. Group 2 lists the
 * missions of episode 1, and any other group lists episode 0. The list is rebuilt only when the
 * group differs from the last build. Buttons alternate between two prefabs and are stacked
 * downward from posY in steps of Height. Each button's CustomOnClick gets its mission table index
 * and fills itself from it. The controller registers itself in TagMgr.CustomCtl in both Awake and
 * Start, and Start builds the list at once.
 */
using UnityEngine;
using System.Collections.Generic;

public class CustomCtl : MonoBehaviour {

  public List<int> idxs;
  public List<GameObject> objs = new List<GameObject>();
  public UILabel title;
  public UILabel level;
  public UILabel missionRe;
  public GameObject mission_01;
  public GameObject mission_02;
  public float posY = 173.0f;
  public float Height = 92.0f;

  /// <summary>
  /// Starts at -1, so the first Init builds the list unless a fighter's group is -1.
  /// </summary>
  int selectGroup = -1;

  void Awake () {
    TagMgr.CustomCtl = this;
  }

  void Start(){
    TagMgr.CustomCtl = this;
    Init();
  }

  public void Init(){
    int group = TableMgr.fighter [TagMgr.MainPivot.GetTableIdx ()].Group;
    if (selectGroup != group) {
      selectGroup = group;

      int episodeNo = 0;
      if (selectGroup == 2)
        episodeNo = 1;

      for (int i = 0; i < idxs.Count; i++) {
        idxs.RemoveAt(i);
      }

      // A fresh list replaces the old one, so the indices come only from the scan below.
      idxs = new List<int> ();

      for (int i = 0; i < TableMgr.mission.Length; i++) {
        if (TableMgr.mission [i].EpisodeNo == episodeNo) {
          idxs.Add (i);
        }
      }

      // Buttons are created as the list first needs them; later builds reuse them and hide the
      // ones a shorter list leaves over.
      for(int i = 0; i < idxs.Count; i ++){
        if (i >= objs.Count) {
          // Mision CustomMussion GameObject만큼 생성
          if(i % 2 == 0){
            objs.Add (Instantiate(mission_01, Vector3.zero, Quaternion.identity) as GameObject);
            objs[i].transform.parent = transform;
            objs[i].transform.localScale = Vector3.one;
            // Even rows use mission_01 and odd rows use mission_02. With posY 173 and Height 92,
            // rows 0, 1 and 2 sit at y 173, 81 and -11.
            objs[i].transform.localPosition = new Vector3(0.0f, posY - (i * Height), 0.0f);
          }
          else{
            objs.Add (Instantiate(mission_02, Vector3.zero, Quaternion.identity) as GameObject);
            objs[i].transform.parent = transform;
            objs[i].transform.localScale = Vector3.one;
            objs[i].transform.localPosition = new Vector3(0.0f, posY - (i * Height), 0.0f);
          }
        }

        objs[i].SetActive(true);
        // temp 버튼에 mission index와 값들을 적용
        CustomOnClick temp = objs[i].GetComponent<CustomOnClick> ();
        temp.missionIdx = idxs[i];
        temp.SetCustom(temp.missionIdx);
        if(Debug.isDebugBuild) Debug.Log("CUSTOM IDX : " + idxs[i]);
      }
      for(int i = idxs.Count; i < objs.Count; i ++)
        objs[i].SetActive(false);

      // Like the list, these labels are refreshed only when the group changes.
      title.text = TableMgr.Text_UIGetText(95);
      level.text = TableMgr.Text_UIGetText(96);
      missionRe.text = TableMgr.Text_UIGetText(20);
    }
  }
}
