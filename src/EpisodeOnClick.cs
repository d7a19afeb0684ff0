/*
 * One episode button. Every LateUpdate reads the episode's saved state byte from the current
 * group's save data. It shows a medal for states 1 to 3 and a lock for state 0, and names the
 * button from the episode table using the group offset. Clicking a locked episode does nothing.
 * Otherwise the click resets difficulty, selects the episode, rebuilds its mission list and opens
 * the mission info screen.
 */
using UnityEngine;
using AssemblyCSharp;

[AddComponentMenu("NGUI/Interaction/Center Scroll View on Click")]
public class EpisodeOnClick : MonoBehaviour {

  public int epIndex;
  public UILabel LabelClear;
  public UILabel LabelName;
  public UISprite medal_s;
  public GameObject img_lock;
  private byte state;

  string MD_img_medal01 = "MD_img_medal01";
  string MD_img_medal02 = "MD_img_medal02";
  string MD_img_medal03 = "MD_img_medal03";

  void Start(){
    LabelClear.enabled = false;
  }

  void SetEpisode(){
    int group = EpisodeCtl.GetGroup ();

    if (group == 1) {
      state = Constant.Instance.saveData1 [epIndex];
    } else {
      state = Constant.Instance.saveData2 [epIndex];
    }


    // State 3 shows medal01, 2 shows medal02 and 1 shows medal03. A state above 3 shows neither a
    // medal nor the lock.
    if (state == 3) {
      medal_s.spriteName = MD_img_medal01;
      medal_s.enabled = true;
    } else if (state == 2) {
      medal_s.spriteName = MD_img_medal02;
      medal_s.enabled = true;
    } else if (state == 1) {
      medal_s.spriteName = MD_img_medal03;
      medal_s.enabled = true;
    } else {
      medal_s.enabled = false;
    }

    if (state == 0) {
      img_lock.SetActive (true);
    } else {
      img_lock.SetActive (false);
    }

    int idx = (EpisodeCtl.GetGroupToEniIdx ()) + epIndex;

    LabelName.text = TableMgr.EpisodeGetText (idx);
  }

  void LateUpdate(){
    SetEpisode ();
  }

  void OnClick() {
    if (state == 0) {
      return;
    }

    // Reset before SetMissionUpdate, so the UpdateMission call it makes sees level 0.
    DifficultyBtn.DifficultyLevel = 0;
    EpisodeCtl.selectIdx = epIndex;
    EpisodeCtl.SetMissionUpdate ();
    TagMgr.MainUIMgr.MissionEp_GoMissionInfo ();
  }
}
