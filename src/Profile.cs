/*
 * Runs the profile screen: each frame it fills the stat and caption labels, then polls the pending
 * server response objects and finishes whichever one has completed. Nickname changes go through a
 * storage service built from sp; backup and import go through the Play Games saved-game client and
 * its callbacks. TableMgr.saveData carries the save bytes between those steps, and WaitPopup.state
 * records which operation the open wait popup belongs to. Every finishing path pops the wait
 * popup, and most also reset the state to None. Start must run first, because it creates sp and
 * finds the nickname input that the other methods use.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;
using UnityEngine.SocialPlatforms;
using AssemblyCSharp;

public class Profile : MonoBehaviour {
	
	/// <summary>
	/// Value labels, rewritten on every LateUpdate from Constant.Instance and the NPCMgr counters.
	/// </summary>
	public UILabel uid = null;
	public UILabel nickName = null;
	public UILabel infantryKilled = null;
	public UILabel AircraftsDestroyed = null;
	public UILabel VehiclesDestroyed = null;
	public UILabel BuildingsDestroyed = null;
	/// <summary>
	/// Caption labels, fetched again from the text table on every frame rather than set once.
	/// </summary>
	public UILabel profileLable = null;
	public UILabel uidLable = null;
	public UILabel nickNameLable = null;
	public UILabel infantryKilledLable = null;
	public UILabel AircraftsDestroyedLable = null;
	public UILabel VehiclesDestroyedLable = null;
	public UILabel BuildingsDestroyedLable = null;
	public UILabel OKLable = null;
	public UILabel BackupDataToServerLable = null;
	public UILabel ImportBackupDataLable = null;
	public UILabel NewNickNameLable = null;
	public UILabel NewNIckNameOKLable = null;
	public UILabel NewNIckNameCancelLable = null;

	/// <summary>
	/// Found among the children in Start; Change fills them from its argument only while they are
	/// still null.
	/// </summary>
	UIInput uiInput = null;
	UILabel textInput = null;
	/// <summary>
	/// Nickname entry panel: hidden in Start, shown by ChangeNickName, and hidden by Cancel, by
	/// Escape or by a nonempty submit.
	/// </summary>
	public GameObject InputNickName = null;

	
	// App42 
	com.shephertz.app42.paas.sdk.csharp.ServiceAPI	sp				= null;
	com.shephertz.app42.paas.sdk.csharp.storage.StorageService storageService 
													= null;
	/// <summary>
	/// Non-null only while a nickname update is pending; LateUpdate checks its error code each
	/// frame and sets it back to null once the code is no longer STATUS_WATEING.
	/// </summary>
	StorageResponseInsert 
													callBackInsert 	= null;

	com.shephertz.app42.paas.sdk.csharp.upload.UploadService uploadServic 
													= null;
	/// <summary>
	/// The three upload responses follow the same rule as callBackInsert: LateUpdate polls each one
	/// and clears it once its code leaves STATUS_WATEING, so each outcome is handled once.
	/// </summary>
	UploadResponse 									callBackUpload = null;
	UploadResponse 									callBackRemove 	= null;
	UploadResponse 									callBackGetfile	= null;
	
	/// <summary>
	/// Seconds left before an import is given up; it counts down only while WaitPopup.state is
	/// GoogleCloudDownload.
	/// </summary>
	private float GoogleCloudDownloadTime = 15.0f;
	
	/******************* google play games ***************************/
	static System.Action<bool> binaryDataLoadedAction = null;
    static System.Action<bool> binaryDataWriteAction = null;
	
	/******************* end google play games ***************************/

	// Use this for initialization
	void Start () {
		// Save to ui tag.
		TagMgr.Profile = this;
		
		// sp must exist before UpdateNicknameToServer or any upload branch builds a service from
		// it.
		sp = new com.shephertz.app42.paas.sdk.csharp.ServiceAPI (Constant.Instance.apiKey, Constant.Instance.secretKey);
		
		// ui input nick name
		uiInput = gameObject.GetComponentInChildren<UIInput>();
		// The UILabel on the same object as the UIInput; UpdateNicknameToServer reads the new
		// nickname from this label's text.
		textInput = uiInput.GetComponent<UILabel>();
		InputNickName.SetActive(false);
	}
		
	void LateUpdate () {
		
		/******** user infomation ********/
		uid.text = Constant.Instance.userName;
		nickName.text = Constant.Instance.userNick;
		// "#,###" turns 0 into an empty string, so zero is written as "0" by hand; 12345 becomes
		// "12,345".
		if(NPCMgr.InfantryKilled == 0)
			infantryKilled.text = "0";
		else
			infantryKilled.text = NPCMgr.InfantryKilled.ToString("#,###");
		if(NPCMgr.AircraftsDestroyed == 0)
			AircraftsDestroyed.text = "0";
		else
			AircraftsDestroyed.text = NPCMgr.AircraftsDestroyed.ToString("#,###");
		if(NPCMgr.VehiclesDestroyed == 0)
			VehiclesDestroyed.text = "0";
		else
			VehiclesDestroyed.text = NPCMgr.VehiclesDestroyed.ToString("#,###");
		if(NPCMgr.BuildingsDestroyed == 0)
			BuildingsDestroyed.text = "0";
		else
			BuildingsDestroyed.text = NPCMgr.BuildingsDestroyed.ToString("#,###");
		
		profileLable.text = TableMgr.Text_UIGetText(6);
		uidLable.text = TableMgr.Text_UIGetText(104);  
		nickNameLable.text = TableMgr.Text_UIGetText(73);
		infantryKilledLable.text = TableMgr.Text_UIGetText(75);
		AircraftsDestroyedLable.text = TableMgr.Text_UIGetText(76);
		VehiclesDestroyedLable.text = TableMgr.Text_UIGetText(77);
		BuildingsDestroyedLable.text = TableMgr.Text_UIGetText(78);
		
		OKLable.text = TableMgr.Text_UIGetText(116);
		BackupDataToServerLable.text = TableMgr.Text_UIGetText(80);
		ImportBackupDataLable.text = TableMgr.Text_UIGetText(81);
		
		NewNickNameLable.text = TableMgr.Text_UIGetText(105);
		NewNIckNameOKLable.text = TableMgr.Text_UIGetText(82);  
		NewNIckNameCancelLable.text = TableMgr.Text_UIGetText(110);     	
		
		// Escape closes the nickname panel in the same three steps as Cancel.
		if(InputNickName.activeSelf) {
			if(Input.GetKeyUp(KeyCode.Escape)) {
				uiInput.hideInput = true;
				uiInput.enabled = false;
				InputNickName.SetActive(false);
			}
		}

		// nick name change
		if(null != callBackInsert) {
			// On success, popup 16 is shown only when the wait popup was opened for Profile. Any
			// other code except STATUS_WATEING closes the wait popup without showing a result.
			if(Constant.STATUS_SUCCESS == callBackInsert.getAttErrorCode()) {
				GameObject pop = (GameObject)TagMgr.MainUIMgr.waitPopup.Pop();
				DestroyObject(pop);
				callBackInsert = null;
				
            	switch (WaitPopup.state) {
				case WaitPopup.STATE.Profile:
                    TagMgr.MainUIMgr.CreatePopup(16);           		
                    break;
				}
                WaitPopup.state = WaitPopup.STATE.None;
            } else if(Constant.STATUS_WATEING != callBackInsert.getAttErrorCode()) {
				GameObject pop = (GameObject)TagMgr.MainUIMgr.waitPopup.Pop();
				DestroyObject(pop);
				callBackInsert = null;
			}
		}
		
		// remove file
		if(null != callBackRemove) {
			// Whether the removal succeeds or fails, the local save file is then uploaded under
			// the server save filename for this user. The new callBackUpload is polled by the
			// block below.
			if(Constant.STATUS_SUCCESS == callBackRemove.getAttErrorCode()) {
				uploadServic = null;
				callBackRemove = null;
				uploadServic = sp.BuildUploadService();
				uploadServic.UploadFileForUser(Constant.Instance.GET_SERVER_SAVE_FILENAME(), Constant.Instance.userName, TableMgr.GetSaveFilePath(), "BINARY", "SAVE FILE", callBackUpload = new UploadResponse());
            } else if(Constant.STATUS_WATEING != callBackRemove.getAttErrorCode()) {
				uploadServic = null;
				callBackRemove = null;
				uploadServic = sp.BuildUploadService();
				uploadServic.UploadFileForUser(Constant.Instance.GET_SERVER_SAVE_FILENAME(), Constant.Instance.userName, TableMgr.GetSaveFilePath(), "BINARY", "SAVE FILE", callBackUpload = new UploadResponse());
			}
		}
		
		// upload data
		if(null != callBackUpload) {
			// On success, popup 12 appears only for GoogleCloudUpload, and the cached save bytes
			// are released in that case.
			if(Constant.STATUS_SUCCESS == callBackUpload.getAttErrorCode()) {
				uploadServic = null;
				callBackUpload = null;
				System.GC.Collect();
				GameObject pop = (GameObject)TagMgr.MainUIMgr.waitPopup.Pop();
				DestroyObject(pop);
            	switch (WaitPopup.state) {
				case WaitPopup.STATE.GoogleCloudUpload:
					TableMgr.saveData = null;
					TagMgr.MainUIMgr.CreatePopup(12);
					break;
				}

                WaitPopup.state = WaitPopup.STATE.None;
			} else if(Constant.STATUS_WATEING != callBackUpload.getAttErrorCode()) {
				uploadServic = null;
				callBackUpload = null;
				System.GC.Collect();
				// On failure the cached save bytes are dropped.
				TableMgr.saveData = null;
				GameObject pop = (GameObject)TagMgr.MainUIMgr.waitPopup.Pop();
				DestroyObject(pop);
				WaitPopup.state = WaitPopup.STATE.None;
			}
		}

		// get file
		if(null != callBackGetfile) {
			// The URL is read before the response is cleared. The wait popup stays open because
			// DownLoadFile closes it when the transfer ends.
			if(Constant.STATUS_SUCCESS == callBackGetfile.getAttErrorCode()) {
				string url = callBackGetfile.getUrl();
				uploadServic = null;
				callBackGetfile = null;
				StartCoroutine(DownLoadFile(url));
			} else if(Constant.STATUS_WATEING != callBackGetfile.getAttErrorCode()) {
				// A failed lookup shows popup 14 only for GoogleCloudDownload.
				uploadServic = null;
				callBackGetfile = null;
				GameObject pop = (GameObject)TagMgr.MainUIMgr.waitPopup.Pop();
				DestroyObject(pop);
            	switch (WaitPopup.state) {
				case WaitPopup.STATE.GoogleCloudDownload:
                    TagMgr.MainUIMgr.CreatePopup(14);
					break;
				}
               WaitPopup.state = WaitPopup.STATE.None;
			}
		}
		
		// ImportBackupData sets the timer to 15 seconds. At 60 frames per second it runs out after
		// about 900 frames; then the wait popup closes, popup 14 is shown, and the state goes to
		// None, so OnSavedGameDataRead ignores any answer that arrives later.
		if(WaitPopup.state == WaitPopup.STATE.GoogleCloudDownload) {
			GoogleCloudDownloadTime -= Time.deltaTime;
			if(0 > GoogleCloudDownloadTime) {
				GoogleCloudDownloadTime = 15.0f;
				GameObject pop = (GameObject)TagMgr.MainUIMgr.waitPopup.Pop();
				DestroyObject(pop);
                TagMgr.MainUIMgr.CreatePopup(14);
				WaitPopup.state = WaitPopup.STATE.None;
			}
		}
	}

	/// <summary>
	/// Yields once per frame until the WWW finishes, then takes the same steps as a successful
	/// OnSavedGameDataRead: replace saveData, call LoadForDecrypt(true), then SaveForEncrypt(true),
	/// then close the wait popup and show popup 15.
	/// </summary>
	IEnumerator  DownLoadFile(string url)
    {
		WWW www = new WWW(url);
		while(!www.isDone)
			yield return null;
		TableMgr.saveData = null;
		TableMgr.saveData = www.bytes;
		TableMgr.LoadForDecrypt(true);
		TableMgr.SaveForEncrypt(true);
        GameObject pop = (GameObject)TagMgr.MainUIMgr.waitPopup.Pop();
        DestroyObject(pop);
        switch (WaitPopup.state) {
        case WaitPopup.STATE.GoogleCloudDownload:
            TagMgr.MainUIMgr.CreatePopup(15);
            break;
        }
        WaitPopup.state = WaitPopup.STATE.None;
    }
	
	// cancel
	public void Cancel() {
		// Hides the input in the same way as the Escape key in LateUpdate.
		uiInput.hideInput = true;
		uiInput.enabled = false;		
		InputNickName.SetActive(false);
	}
	
	// change nick name
	public void ChangeNickName() {
		// CheckConnect refreshes isConnect before it is read. When offline, popup 23 is shown
		// instead of the panel.
		Constant.Instance.CheckConnect();
		if(true == Constant.Instance.isConnect) {
			InputNickName.SetActive(true);
			uiInput.enabled = true;
			uiInput.hideInput = false;
			uiInput.isSelected = true;
			// The value, the input's label and textInput are all cleared, so no earlier entry is
			// left in the panel.
			uiInput.value = string.Empty;
			uiInput.label.text = string.Empty;
			textInput.text = string.Empty;
		} else {
			TagMgr.MainUIMgr.CreatePopup(23);
		}
		return;
	}
	
	// backup data
	public void BackupDataToServer() {
		// When the user is not signed in, this call only authenticates, and the backup does not
		// start. On success it stores authenticated=1 in PlayerPrefs and sets
		// GooglePlayCtl.isOnOff, and a later call then starts the backup.
		Constant.Instance.CheckConnect();
		if(true == Constant.Instance.isConnect) {
			if(Social.localUser.authenticated == false)
			{
				Social.localUser.Authenticate ((bool success) => {
					if (success) {
						// handle success or failure
						PlayerPrefs.SetInt("authenticated", 1);
						PlayerPrefs.Save();
						GooglePlayCtl.isOnOff = true;
					} else {
						// handle success or failure
					}
				});
			} else if(Social.localUser.authenticated == true){
				// The wait popup and state are set before the save request, so the saved-game
				// callbacks find GoogleCloudUpload.
				TagMgr.MainUIMgr.CreateWaitPopup();
				WaitPopup.state = WaitPopup.STATE.GoogleCloudUpload;
				ServerSavedGame(Constant.Instance.GET_SERVER_SAVE_FILENAME());

			}

		} else {
			TagMgr.MainUIMgr.CreatePopup(23);
		}		
	}

	// import backup data
	public void ImportBackupData() {
		
		// Follows the same sign-in rule as BackupDataToServer; the download starts only when the
		// user is already signed in.
		Constant.Instance.CheckConnect();
		if(true == Constant.Instance.isConnect) {
		if(Social.localUser.authenticated == false)
		{
			Social.localUser.Authenticate ((bool success) => {
				if (success) {
					// handle success or failure
					PlayerPrefs.SetInt("authenticated", 1);
					PlayerPrefs.Save();
					GooglePlayCtl.isOnOff = true;
				} else {
					// handle success or failure
				}
			});
		} else if(Social.localUser.authenticated == true){
			TagMgr.MainUIMgr.CreateWaitPopup();
			WaitPopup.state = WaitPopup.STATE.GoogleCloudDownload;
			// The timeout is reset on every import, so a value left over from an earlier download
			// does not shorten this one.
			GoogleCloudDownloadTime = 15.0f;
			ServerLoadGame(Constant.Instance.GET_SERVER_SAVE_FILENAME());
		}
			
		} else {
			TagMgr.MainUIMgr.CreatePopup(23);
		}
	}
	
	// change nick name
	public void Change(GameObject o) {
		// Fills the input references only when Start did not find them, then logs the current
		// label text.
		if(null == uiInput)
			uiInput = o.GetComponent<UIInput>();
		if(null == textInput)
			textInput = o.GetComponent<UILabel>();
		Debug.Log(uiInput.label.text);
	}
	
	// submit
	public void Submit(GameObject o) {
		
	}
	
	// nickname insert
	public void UpdateNicknameToServer() {
		// Trims first, so "  Bob " is sent as "Bob". Input that is empty after trimming, or any
		// call while the panel is hidden, does nothing.
		textInput.text = textInput.text.Trim();
		if(textInput.text != string.Empty && InputNickName.activeSelf) {
			uiInput.hideInput = true;
			uiInput.enabled = false;
			TagMgr.MainUIMgr.CreateWaitPopup();
			WaitPopup.state = WaitPopup.STATE.Profile;
			// The local nickname is updated before GetUserStr builds the document that is sent.
			Constant.Instance.UpdateUserNick(textInput.text);
			storageService = sp.BuildStorageService();
			// Replaces the user document in USER_COLLECTION whose userNameKey matches userName.
			// Assigning callBackInsert here lets LateUpdate begin polling it.
			storageService.UpdateDocumentByKeyValue(Constant.Instance.dbName,Constant.Instance.USER_COLLECTION,
				Constant.Instance.userNameKey, Constant.Instance.userName, Constant.Instance.GetUserStr(), callBackInsert = new StorageResponseInsert());
			InputNickName.SetActive(false);
		}
	}
	
		/***********************************************
		 * 
		 * google play games
		 * 
		 ************************************************/
	// save gpg
    public void ServerSavedGame(string filename) {
        ISavedGameClient savedGameClient = PlayGamesPlatform.Instance.SavedGame;
        // Opens the slot with ReadCacheOrNetwork and UseLongestPlaytime conflict resolution;
        // OnSavedGame carries on from there.
        savedGameClient.OpenWithAutomaticConflictResolution(filename, DataSource.ReadCacheOrNetwork,
                                                            ConflictResolutionStrategy.UseLongestPlaytime,
                                                            OnSavedGame);
    }

    /// <summary>Called when the game status is availible.</summary>
    public void OnSavedGame(SavedGameRequestStatus status, ISavedGameMetadata game) {
        if (status == SavedGameRequestStatus.Success) {
            SavedGameMetadataUpdate.Builder builder = new SavedGameMetadataUpdate.Builder ();
            builder = builder.WithUpdatedDescription("AIR_BATTLE_SAVE_INFO");
			
			// SaveForEncrypt(false) runs before TableMgr.saveData is read for both the cover image
			// and the commit.
			TableMgr.SaveForEncrypt(false);
			
			builder = builder.WithUpdatedPngCoverImage(TableMgr.saveData);
            SavedGameMetadataUpdate update = builder.Build();

			// commit data
            ISavedGameClient savedGameClient = PlayGamesPlatform.Instance.SavedGame;
            // The same byte array is passed as the metadata's cover image and as the saved data.
            savedGameClient.CommitUpdate(game, update, TableMgr.saveData, OnSavedGameWritten);
        } else {
			// When the slot fails to open, the wait popup closes without any result popup.
			GameObject pop = (GameObject)TagMgr.MainUIMgr.waitPopup.Pop();
			DestroyObject(pop);
			WaitPopup.state = WaitPopup.STATE.None;
		}
    }

    /// <summary>Called when the game status has been written.</summary>
    public void OnSavedGameWritten(SavedGameRequestStatus status, ISavedGameMetadata game) {
		// On success, popup 12 is shown only for GoogleCloudUpload. A failed write also drops the
		// cached bytes.
		if (status == SavedGameRequestStatus.Success) {
			GameObject pop = (GameObject)TagMgr.MainUIMgr.waitPopup.Pop();
			DestroyObject(pop);
            switch (WaitPopup.state) {
			case WaitPopup.STATE.GoogleCloudUpload:
				TableMgr.saveData = null;
                TagMgr.MainUIMgr.CreatePopup(12);
                break;
			}
            WaitPopup.state = WaitPopup.STATE.None;
		} else {
			TableMgr.saveData = null;
			GameObject pop = (GameObject)TagMgr.MainUIMgr.waitPopup.Pop();
			DestroyObject(pop);
			WaitPopup.state = WaitPopup.STATE.None;
		}
    }
	
		/***********************************************
		 * 
		 * google play games
		 * 
		 ************************************************/
	// load file
	public void ServerLoadGame(string filename) {
		ISavedGameClient savedGameClient = PlayGamesPlatform.Instance.SavedGame;
        // Uses the same open settings as ServerSavedGame, then passes control to LoadGameData.
        savedGameClient.OpenWithAutomaticConflictResolution(filename, DataSource.ReadCacheOrNetwork,
                                                            ConflictResolutionStrategy.UseLongestPlaytime,
                                                            LoadGameData);
	}
	
	// load file
    void LoadGameData(SavedGameRequestStatus status, ISavedGameMetadata game) {
        ISavedGameClient savedGameClient = PlayGamesPlatform.Instance.SavedGame;
        // A failed open has no game to read and goes straight to OnSavedGameDataRead's failure.
        if (status != SavedGameRequestStatus.Success) {
            OnSavedGameDataRead(status, null);
            return;
        }
        savedGameClient.ReadBinaryData(game, OnSavedGameDataRead);
    }
	
	// load file
    public void OnSavedGameDataRead(SavedGameRequestStatus status, byte[] data) {
        // An answer after the timeout has already shown popup 14 is dropped.
        if (WaitPopup.state != WaitPopup.STATE.GoogleCloudDownload)
            return;
        // The guard above lets only GoogleCloudDownload through, so the switches below always show
        // popup 15 on success and popup 14 on failure.
        if (status == SavedGameRequestStatus.Success) {
			TableMgr.saveData = null;
			TableMgr.saveData = data;
			// LoadForDecrypt(true) runs on the new bytes before SaveForEncrypt(true), the same
			// order used in DownLoadFile.
			TableMgr.LoadForDecrypt(true);
			TableMgr.SaveForEncrypt(true);
			GameObject pop = (GameObject)TagMgr.MainUIMgr.waitPopup.Pop();
			DestroyObject(pop);
	        switch (WaitPopup.state) {
	        case WaitPopup.STATE.GoogleCloudDownload:
	            TagMgr.MainUIMgr.CreatePopup(15);
	            break;
	        }
	        WaitPopup.state = WaitPopup.STATE.None;
        }
		else {
			GameObject pop = (GameObject)TagMgr.MainUIMgr.waitPopup.Pop();
			DestroyObject(pop);
	        switch (WaitPopup.state) {
	        case WaitPopup.STATE.GoogleCloudDownload:
	            TagMgr.MainUIMgr.CreatePopup(14);
	            break;
	        }
	        WaitPopup.state = WaitPopup.STATE.None;
		}
    }	
}
