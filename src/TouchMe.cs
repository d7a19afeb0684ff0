/*
 * Sets the touch prompt text once. While Missioncomplete is active, it counts down
 * MissioncompleteDeleteTime and hides that object once the time drops below zero. The timer is
 * never reset, so if the object is shown again it is hidden on the next frame.
 */
using UnityEngine;

public class TouchMe : MonoBehaviour {

  public UILabel label;
  public GameObject Missioncomplete;
  public float MissioncompleteDeleteTime = 3.0f;

  private void Start(){
    label.text = TableMgr.Text_UIGetText (94);
  }

  private void LateUpdate(){
    if(Missioncomplete.activeSelf){
      MissioncompleteDeleteTime -= Time.deltaTime;
      if(MissioncompleteDeleteTime < 0.0f){
        Missioncomplete.SetActive(false);
      }
    }
  }
}
