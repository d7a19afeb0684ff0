/*
 * Shows a consent popup through an Android Java class at start, then waits for two success
 * callbacks, one for each agreement, before going to the next scene. Each callback sets its own
 * flag and goes on only once both flags are set, so the order they arrive in does not matter. With
 * isLoadMoregames set, the scene change waits three seconds.
 */
using UnityEngine;
using System.Collections;

public class AgreedVelrovo : MonoBehaviour {
  private AndroidJavaObject _agreejavaObject = null;

  [SerializeField]
  private bool isLoadMoregames = false;
  private bool agreedPerson = false;
  private bool agreedUse = false;

  public void callAgreePopup(){
    _agreejavaObject = new AndroidJavaObject("com.velrovo.agreed.Agree");
    _agreejavaObject.Call("callAgree");
  }

  void Start(){
    callAgreePopup();
  }

  private void agreedPersonSuccess(string agree) {
    agreedPerson = true;

    if(agreedPerson && agreedUse)
    {
      if(isLoadMoregames) {
        StartCoroutine(nextSceneAfterMoregameLoad());
      } else {
        nextScene();
      }
    }
  }

  private void agreedUseSuccess(string agree) {
    agreedUse = true;

    if(agreedPerson && agreedUse)
    {
      if(isLoadMoregames) {
        StartCoroutine(nextSceneAfterMoregameLoad());
      } else {
        nextScene();
      }
    }
  }

  IEnumerator nextSceneAfterMoregameLoad() {
    yield return new WaitForSeconds(3);
    nextScene();
  }

  private void nextScene() {
    TagMgr.LogoUIMgr.AgreedNext();
  }

  private void quitApp() {
    Application.Quit();
  }
}
