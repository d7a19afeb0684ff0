/*
 * Counts down the current mission's time limit, held in SpotCtl.LimitedTime, and shows it as
 * minutes and seconds. A mission with no positive limit deactivates the timer. Below 60 seconds
 * the label takes the alert color and scale tween, and back at 60 or more it is restored. When
 * time runs out, the timer checks results, sets Landing.isComplete and sends the game UI to
 * landing.
 */
using UnityEngine;

public class MissionTimer : MonoBehaviour {

  public UILabel label;
  public Color color;
  TweenScale tween;
  Color colorBackup;

  void Start() {
    TagMgr.MissionTimer = this;

    tween = this.gameObject.GetComponent<TweenScale>();
    tween.enabled = false;

    int idx = EpisodeCtl.CurrentMissionIdx();
    TagMgr.SpotCtl.LimitedTime = TableMgr.mission[idx].LimitedTime;

    if (TagMgr.SpotCtl.LimitedTime > 0) {
      Init();
      this.gameObject.SetActive(true);
    } else {
      this.gameObject.SetActive(false);
    }

    colorBackup = label.color;
    this.transform.localScale = Vector3.one;
  }

  /// <summary>
  /// Shows whole minutes and seconds of the start value, as LateUpdate does; for example, 125
  /// seconds gives "02 : 05".
  /// </summary>
  public void Init() {
    // Shows whole minutes and seconds of the start value, as LateUpdate does, e.g. 125 seconds
    // gives "02 : 05".
    label.text = ((int)(TagMgr.SpotCtl.LimitedTime / 60)).ToString ("00")
      + " : " + ((int)(TagMgr.SpotCtl.LimitedTime % 60)).ToString ("00");
  }

  void LateUpdate() {
    // A pause freezes both the countdown and the alert state.
    if (TagMgr.GameMgr.isPause) {
      return;
    }

    if(TagMgr.SpotCtl.LimitedTime < 60){
      tween.enabled = true;
      label.color = color;
    }
    else{
      if(tween.enabled){
        label.color = colorBackup;
        this.transform.localScale = Vector3.one;
        tween.enabled = false;
      }
    }

    if (TagMgr.SpotCtl.LimitedTime > 0) {
      // Uses scaled time, so a time scale of 0 also stops the countdown.
      TagMgr.SpotCtl.LimitedTime -= Time.deltaTime;

      label.text = ((int)(TagMgr.SpotCtl.LimitedTime/ 60)).ToString ("00")
        + " : " + ((int)(TagMgr.SpotCtl.LimitedTime % 60)).ToString ("00");

      // Sits inside the positive branch, so this runs only on the frame that crosses zero.
      if (TagMgr.SpotCtl.LimitedTime <= 0) {
        TagMgr.NPCMgr.CheckResult ();

        // The mission counts as complete when protect is the only objective switched on, or when
        // the touch-me panel is showing.
        if( (TagMgr.NPCMgr.Protect_OnOff && !TagMgr.NPCMgr.Move_OnOff
             && !TagMgr.NPCMgr.Kill_OnOff && !TagMgr.NPCMgr.Score_OnOff )
           || TagMgr.GameUIMgr.inGame_touchMe.activeSelf){

          Landing.isComplete = true;
        }
        else{
          Landing.isComplete = false;
        }

        TagMgr.GameUIMgr.isResult = true;
        TagMgr.GameUIMgr.InGame_GoLanding ();
      }

    }
  }
}
