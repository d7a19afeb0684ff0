/*
 * Sets one label to UI text entry 15 every frame in LateUpdate.
 */
using UnityEngine;

public class EpisodeCustomMissions : MonoBehaviour {

  public UILabel labelCustonMission;

  void LateUpdate () {
    labelCustonMission.text = TableMgr.Text_UIGetText(15);
  }

}
