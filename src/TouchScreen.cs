/*
 * The countdown before a flight. TouchScreen_CountStart hides the touch and gyro panels, picks a
 * random camera start animation and shows "3". Update then steps through 3, 2, 1 and start about
 * one second apart, measured in real time so the time scale does not affect it. After the start
 * step it hides itself, resets the plane's acceleration, and then either opens the tutorial UI or
 * starts the game.
 */
using UnityEngine;

public class TouchScreen : MonoBehaviour {

  public GameObject bg;
  public GameObject touchScreen;
  public GameObject gyro_setting;

  public GameObject count3;
  public GameObject count2;
  public GameObject count1;
  public GameObject countStart;
  public UILabel settingLable;
  float stepEndTime;
  bool isStart;
  string aniName = CameraCtl.ANI_START4;

  void Update(){
    settingLable.text = TableMgr.Text_UIGetText(112);

    if(isStart){
      // While "3" is showing, time scale 1 is forced and the chosen start animation is replayed
      // every frame.
      if(count3.activeSelf){
        Time.timeScale = 1.0f;
        TagMgr.CameraCtl.PlayAniStart(aniName);
        if(stepEndTime < Time.realtimeSinceStartup){
          count3.SetActive(false);
          count2.SetActive(true);
          stepEndTime = Time.realtimeSinceStartup + 1.0f;
        }
      }
      else if(count2.activeSelf){
        if(stepEndTime < Time.realtimeSinceStartup){
          count2.SetActive(false);
          count1.SetActive(true);
          stepEndTime = Time.realtimeSinceStartup + 1.0f;
        }
      }
      else if(count1.activeSelf){
        if(stepEndTime < Time.realtimeSinceStartup){
          count1.SetActive(false);
          countStart.SetActive(true);
          stepEndTime = Time.realtimeSinceStartup + 1.0f;
        }
      }
      else if(countStart.activeSelf){
        if(stepEndTime < Time.realtimeSinceStartup){
          countStart.SetActive(false);
          this.gameObject.SetActive(false);
          TagMgr.AirplaneCtl.InitAcceleration ();
          if(MainUIMgr.isTutorial){
            TagMgr.GameUIMgr.touchScreen.SetActive(false);
            TagMgr.GameUIMgr.inGame.SetActive(true);
            TagMgr.GameUIMgr.tutorial.SetActive(true);
          }
          else{
            TagMgr.GameUIMgr.TouchScreen_GameStar ();
            Time.timeScale = 1.0f;
          }
        }
      }
    }
  }

  public void TouchScreen_CountStart(){
    if(Debug.isDebugBuild)
      Debug.Log("TouchScreen_CountStart()");

    // Repeated taps after the first are ignored because isStart stays true.
    if(isStart == false){
      Time.timeScale = 1.0f;
      touchScreen.SetActive(false);
      gyro_setting.SetActive(false);
      count3.SetActive(true);
      stepEndTime = Time.realtimeSinceStartup + 1.0f;

      // The integer Range returns 0 to 4. Both 3 and 4 pick ANI_START4, so it is chosen 2 times in
      // 5.
      switch(UnityEngine.Random.Range(0,5)){
      case 0:
        TagMgr.CameraCtl.PlayAniStart(aniName = CameraCtl.ANI_START1);
        break;
      case 1:
        TagMgr.CameraCtl.PlayAniStart(aniName = CameraCtl.ANI_START2);
        break;
      case 2:
        TagMgr.CameraCtl.PlayAniStart(aniName = CameraCtl.ANI_START3);
        break;
      case 3:
        TagMgr.CameraCtl.PlayAniStart(aniName = CameraCtl.ANI_START4);
        break;
      default:
        TagMgr.CameraCtl.PlayAniStart(aniName = CameraCtl.ANI_START4);
        break;
      }
      isStart = true;
    }
  }
}
