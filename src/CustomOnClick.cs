/*
 * Drives one custom-mission button. SetCustom fills the title, difficulty stars, reward and entry
 * fee from the mission table, and LateUpdate reapplies it every third frame. MissionStart deducts
 * the fee from the player's M balance and opens a wait popup. When online, it also pushes the user
 * record to App42 storage and leaves the callback for LateUpdate to poll. When offline, or once
 * the callback leaves the waiting status, MissionStartResult flags a custom mission, saves, closes
 * the popup and loads the loading scene with the game scene as its target.
 */
using System;
using UnityEngine;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.storage;
using AssemblyCSharp;

public class CustomOnClick : MonoBehaviour {

  /// <summary>
  /// Set in MissionStartResult; nothing in this class sets it back to false.
  /// </summary>
  public static bool isCustomMission = false;

  ServiceAPI sp;
  StorageService storageService;
  /// <summary>
  /// Non-null only while an upload is outstanding. LateUpdate clears it as soon as the status is no
  /// longer waiting.
  /// </summary>
  StorageResponseInsert callBackInsert;

  public int missionIdx;
  public UILabel title;
  public UISprite[] stars;
  public string starSpriteName = "CM_img_diff_star";
  public UISprite img_icon;
  public UILabel AccessFee_M;
  public UILabel Mission_Start;
  public UILabel ClearRewardM1;
  public UILabel ClearRewardG1;
  public UISprite iconM;
  public UISprite iconG;
  private int accessFee_M;

  public void SetTitle(string s){
    title.text = s;
  }

  public void SetStar(int cnt){
    // Lights the first cnt stars and blanks the rest, so a reused button shows only its own.
    for (int i = 0; i < stars.Length; i++)
      stars [i].spriteName = i < cnt ? starSpriteName : string.Empty;
  }

  public void SetCustom(int midx){
    SetTitle (TableMgr.MissionText_MissTitle (TableMgr.mission [midx].Mission_Text));
    SetStar (TableMgr.mission [midx].DifficultyLevel);

    // Exactly one reward is shown: M when ClearRewardM1 is positive, otherwise gold with its own
    // icon.
    if (TableMgr.mission [midx].ClearRewardM1 > 0) {
      ClearRewardM1.enabled = true;
      ClearRewardM1.text =  TableMgr.mission [midx].ClearRewardM1.ToString ("#,###");
      iconM.enabled = true;
      iconG.enabled = false;
      ClearRewardG1.enabled = false;
    } else {
      ClearRewardG1.enabled = true;
      ClearRewardG1.text = TableMgr.mission [midx].ClearRewardG1.ToString ("#,###");
      iconM.enabled = false;
      iconG.enabled = true;
      ClearRewardM1.enabled = false;
    }

    accessFee_M = TableMgr.mission [midx].AccessFee_M;
    // The fee is shown negated, so 1200 appears as "-1,200".
    AccessFee_M.text = (-accessFee_M).ToString ("#,###");
    Mission_Start.text = TableMgr.Text_UIGetText (21);
  }

  void OnClick(){

  }

  public void MissionStart(){
    // Custom missions always use slot 0. CurrentMissionIdx later reads this mission there and adds
    // the selected difficulty level.
    MissionInfoCtl.mSelectIdx = 0;
    EpisodeCtl.missionIdx[MissionInfoCtl.mSelectIdx] = missionIdx;

    if (EpisodeCtl.missionIdx[MissionInfoCtl.mSelectIdx] > -1) {
      // The balance must cover the fee; a smaller one opens the shortage popup.
      if(accessFee_M <= Constant.Instance.userM){
        TagMgr.MainUIMgr.CreateWaitPopup();
        WaitPopup.state = WaitPopup.STATE.CustomMissionStart;

        // The balance is reduced locally before any upload, so the fee is charged whether or not
        // the player is online.
        Constant.Instance.UpdateUser( Constant.Instance.userBP, Constant.Instance.userM - accessFee_M, Constant.Instance.userGold );

        Constant.Instance.CheckConnect();
        if (Constant.Instance.isConnect) {
          sp = new ServiceAPI(Constant.Instance.apiKey, Constant.Instance.secretKey);
          storageService = sp.BuildStorageService();
          storageService.UpdateDocumentByKeyValue(Constant.Instance.dbName, Constant.Instance.USER_COLLECTION, Constant.Instance.userNameKey, Constant.Instance.userName, Constant.Instance.GetUserStr(), callBackInsert = new StorageResponseInsert());

        } else {
          MissionStartResult();
        }
      }
      else{
        TagMgr.MainUIMgr.CreatePopup (1);
      }
    }
  }

  private void MissionStartResult(){
    isCustomMission = true;

    TableMgr.SaveForEncrypt(true);

    UnityEngine.Object.DestroyObject (TagMgr.MainUIMgr.waitPopup.Pop () as GameObject);
    switch(WaitPopup.state){
    case WaitPopup.STATE.CustomMissionStart:
      // LoadingMgr reads this name to choose the scene it loads after LoadingUIScene.
      LoadingMgr.sceneName = LoadingMgr.SCENE_GAME;
      Application.LoadLevel("LoadingUIScene");

      WaitPopup.state = WaitPopup.STATE.None;
      break;
    case WaitPopup.STATE.None:
      break;
    }

  }

  void LateUpdate(){
    // SetCustom runs every third frame, for example on frames 3, 6 and 9.
    if (Time.frameCount % 3 == 0) { 
      SetCustom (missionIdx);
    }

    if (callBackInsert != null) {
      // Any status other than success or waiting is handled the same way as success, so the
      // mission starts even after a failed upload.
      if (Constant.STATUS_SUCCESS == callBackInsert.getAttErrorCode()) {
        callBackInsert = null;
        MissionStartResult();
      } else if (Constant.STATUS_WATEING == callBackInsert.getAttErrorCode()) {
      } else {
        callBackInsert = null;
        MissionStartResult();
      }
    }
  }

}
