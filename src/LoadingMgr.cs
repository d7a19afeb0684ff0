/*
 * Controls the loading scene. Other code sets the static sceneName, and Start runs Load as a
 * coroutine. Load reads all tables, waits two frames and decrypts the saved data. It then loads
 * the SoundMgr and AirplaneMgr scenes additively, each only if its manager is not registered yet.
 * Finally it loads sceneName.
 */
using System.Collections;
using UnityEngine;
using AssemblyCSharp;

public class LoadingMgr : MonoBehaviour {

  public Transform loadingBar;
  public GameObject mark_icon;

  public static string SCENE_GAME = "GameScene";
  public static string SCENE_MENU = "MainUIScene";
  public static string SCENE_LOGO = "LoginUIScene";
  public static string SCENE_C_TUTORIAL = "GameScene_C_Tutorial";
  public static string SCENE_A_TUTORIAL = "GameScene_A_Tutorial";
  public static string sceneName = SCENE_GAME;

  // Use this for initialization
  void Start () {
    // Tutorial and pause code set the time scale to 0, so it is restored before loading.
    Time.timeScale = 1.0f;

    if(Constant.Instance.koreaMCC.Equals(Constant.Instance.mcc)) {
      mark_icon.SetActive(true);
    } else {
      mark_icon.SetActive(false);
    }

    // Keeps this object, and with it the Load coroutine, alive while LoadLevelAsync replaces the
    // scene.
    DontDestroyOnLoad(gameObject);
    TagMgr.LoadingMgr = this;

    StartCoroutine(Load());
  }

  private IEnumerator Load() {
    TableMgr.LoadAll();

    yield return new WaitForEndOfFrame();
    yield return new WaitForEndOfFrame();
    TableMgr.LoadForDecrypt(false);

    yield return new WaitForEndOfFrame();

    AsyncOperation async;

    // Skipped when the manager already exists, so a return trip through this scene does not load a
    // second copy.
    if (TagMgr.SoundMgr == null) {
      async = Application.LoadLevelAdditiveAsync("SoundMgr");

      while (!async.isDone) {
        yield return true;
      }
    }

    if (TagMgr.AirplaneMgr == null) {
      async = Application.LoadLevelAdditiveAsync("AirplaneMgr");

      while (!async.isDone) {
        yield return true;
      }
    }

    async = Application.LoadLevelAsync(sceneName);

    while (!async.isDone) {
      yield return true;
    }

    yield break;
  }
}
