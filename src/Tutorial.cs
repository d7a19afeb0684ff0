/*
 * Runs the tutorial tips through tutorial_state. TouchTutorial closes tip 1 and starts the game.
 * LateUpdate then freezes time with tip 2 when the move counter reaches 1, and with tip 3 when it
 * reaches 5. Clicks step through tip 4 until state 5 closes the tutorial. Start fills the labels,
 * shows only tip 1 and deactivates the object, so nothing runs until something reactivates it.
 */
using UnityEngine;

public class Tutorial : MonoBehaviour {

  public UILabel textIdx98;
  public UILabel textIdx99;
  public UILabel textIdx83;
  public UILabel textIdx101;
  public UILabel textIdx117;
  public UILabel textIdx118;
  public GameObject tutorial_tip01;
  public GameObject tutorial_tip02;
  public GameObject tutorial_tip03;
  public GameObject tutorial_tip04;

  private int tutorial_state;

  void Start () {
    textIdx98.text = TableMgr.Text_UIGetText(98);
    textIdx99.text = TableMgr.Text_UIGetText(99);
    textIdx83.text = TableMgr.Text_UIGetText(83);
    textIdx101.text = TableMgr.Text_UIGetText(101);
    textIdx117.text = TableMgr.Text_UIGetText(117);
    textIdx118.text = TableMgr.Text_UIGetText(118);
    tutorial_tip01.SetActive(true);
    tutorial_tip02.SetActive(false);
    tutorial_tip03.SetActive(false);
    tutorial_tip04.SetActive(false);
    this.gameObject.SetActive(false);
  }

  public bool isTutorialActive() {
    // && binds tighter than ||, so isTutorial gates only tip 1. Tips 2 to 4 return true whenever
    // any of them is active.
    return MainUIMgr.isTutorial
      && tutorial_tip01.activeSelf || tutorial_tip02.activeSelf || tutorial_tip03.activeSelf
        || tutorial_tip04.activeSelf;
  }

  public void LateUpdate () {
    if (tutorial_state == 1) {
      if (TagMgr.NPCMgr.Move_SucConditionCur == 1) {
        tutorial_tip02.SetActive(true);
        // Freezes scaled time for gameplay, but LateUpdate and click input keep running.
        Time.timeScale = 0f;
        tutorial_state = 2;
      }
    } else if (tutorial_state == 2) {
      if (tutorial_tip02.activeSelf && Input.GetMouseButtonDown(0)) {
        tutorial_tip02.SetActive(false);
        Time.timeScale = 1f;
      }

      if (TagMgr.NPCMgr.Move_SucConditionCur == 5) {
        tutorial_tip03.SetActive(true);
        Time.timeScale = 0f;
        tutorial_state = 3;
      }
    } else if (tutorial_state == 3) {
      // Any click closes tip 3 and shows tip 4, with time still frozen.
      if (Input.GetMouseButtonDown(0)) {
        tutorial_tip03.SetActive(false);
        tutorial_tip04.SetActive(true);
        tutorial_state = 4;
      }
    } else if (tutorial_state == 4) {
      if (Input.GetMouseButtonDown(0)) {
        tutorial_tip04.SetActive(false);
        this.gameObject.SetActive(false);
        Time.timeScale = 1f;
        tutorial_state = 5;
      }
    }
  }

  public void TouchTutorial() {
    if (tutorial_state == 0) {
      tutorial_tip01.SetActive(false);
      TagMgr.GameUIMgr.TouchScreen_GameStar();
      Time.timeScale = 1.0f;
      tutorial_state = 1;
    }
  }
}
