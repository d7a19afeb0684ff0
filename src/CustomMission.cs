/*
 * Rewrites five custom-mission labels from UI text table entries every frame in LateUpdate.
 * typeLable is optional and skipped when unassigned.
 */
using UnityEngine;

public class CustomMission : MonoBehaviour {

  public UILabel customMissionLable;
  public UILabel typeLable;
  public UILabel titleLable;
  public UILabel difficultyLable;
  public UILabel missionRewardLable;

  void LateUpdate(){
    customMissionLable.text = TableMgr.Text_UIGetText (22);
    if(typeLable != null)
      typeLable.text = TableMgr.Text_UIGetText(107);
    titleLable.text = TableMgr.Text_UIGetText (95);
    difficultyLable.text = TableMgr.Text_UIGetText (96);
    missionRewardLable.text = TableMgr.Text_UIGetText (20);
  }

}
