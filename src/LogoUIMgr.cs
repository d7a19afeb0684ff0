/*
 * Runs the splash and login flow as a state machine held in `type`. `Start` sets up Play Games,
 * the backend `ServiceAPI` and a push helper, then parks in `Wait`. From there `LateUpdate` moves
 * through the logo delays, an optional agreement step, a connection check, authentication, user
 * creation, loading or inserting the user document, an app-version custom-code call and a final
 * save. Each backend request stores a fresh response object in a field, and the next state polls
 * that object's error code every frame until it leaves the waiting status. Most failures, and the
 * authentication timer running out, load `LoadingUIScene` with `SCENE_MENU` as the target.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;
using UnityEngine;
using UnityEngine.SocialPlatforms;

using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.user;
using com.shephertz.app42.paas.sdk.csharp.customcode;
using com.shephertz.app42.paas.sdk.csharp.storage;
using SimpleJSON;
using AssemblyCSharp;

public class LogoUIMgr : MonoBehaviour {
	public enum LOGO_TYPE {
		Agreed,GOOGLE,PURPLE,FEEL,GOOGLE_PLAY,Authenticate,AppVersionCheck,AccountLocked,CheckDB,CNT,
		CNT_CreateUser = 101, CNT_InsertUser = 102, CNT_CheckDB = 105, CNT_GOOGLE_PLAY = 1000, Wait = 20000,
	}
	public LOGO_TYPE type = LOGO_TYPE.GOOGLE;
	public GameObject googleLogo;
	public GameObject purple;
	public GameObject feel;
	public GameObject LoadingTitle;
	public Transform loadingBar;
	/// <summary>
	/// Seconds a logo stays on screen before moving on; `DelayTimeBackup` keeps the starting value
	/// so the `GOOGLE` and `PURPLE` states can restore it.
	/// </summary>
	public float DelayTime = 1.5f;
	private float DelayTimeBackup;
	public GameObject _Popup;
	public GameObject _WaitPopup;
	/// <summary>
	/// Wait popups are pushed in creation order, so the newest one is on top.
	/// </summary>
	[NonSerialized] public Stack waitPopup = new Stack();
	public Transform Anchor;
	public GameObject mark_icon;
	
	float m_fElapsedTimer;
	
	Constant cons = Constant.Instance;
	
	// Connection.
	ServiceAPI sp;
	// Authenticate.
	UserService userService;
	/// <summary>
	/// Each response field is replaced when its request is sent, and the matching state reads
	/// `getAttErrorCode` from it, so a state must only be entered after its request has assigned
	/// the field.
	/// </summary>
	UserResponseAuthenticate callBackAuthenticate;
	UserResponseCreate callBackCreate;
	// DB
	StorageService storageService;
	StorageResponseInsert callBackInsert;
	StorageResponseFindDocumentKeyValue callBackFindDocumentByKeyValue;
	// RemoteDB
	CustomCodeService customCodeService;
	CustomCodeResponseAppVersionCheck callBackCustomCodeResponseAppVersionCheck;
	
	/// <summary>
	/// Countdown in seconds, reset to 15 by every `Authenticate` call; `isAuthenticate` is cleared
	/// only when the countdown expires, so it also covers every later backend step.
	/// </summary>
	float authentTime = 15.0f;
	bool isAuthenticate = false;
	/// <summary>
	/// Once set, `LateUpdate` skips all state handling for the rest of this object's life.
	/// </summary>
	bool isMainMenuLoading = false;
		
	void Start() {
		// Setup runs only while `TagMgr.LogoUIMgr` is empty, so a second copy of this component
		// leaves the shared state untouched.
		if (TagMgr.LogoUIMgr == null) {
			TagMgr.LogoUIMgr = this;
			
			// The device identifier becomes the backend user name used by `Authenticate`,
			// `CreateUser` and every user-document lookup below.
			cons.userName = SystemInfo.deviceUniqueIdentifier;
			TableMgr.LoadForPrefs();
			
			googleLogo.SetActive(false);
			purple.SetActive(false);
			feel.SetActive(false);
			LoadingTitle.SetActive(false);
			
			DelayTimeBackup = DelayTime;
			// `LateUpdate` has no case for `Wait`, so nothing advances until `CheckAndroidAgreed`,
			// `AgreedNext` or `LoginCallBackGPGS` sets another state.
			type = LOGO_TYPE.Wait;
			purple.SetActive(true);
			loadingBar.gameObject.SetActive(false);
			
			PlayGamesClientConfiguration config = new
				PlayGamesClientConfiguration.Builder()
				.EnableDeprecatedCloudSave()
				.EnableSavedGames()
				.Build();
			// The configuration must be passed to `InitializeInstance` before `Activate` makes
			// Play Games the active social platform.
			PlayGamesPlatform.InitializeInstance(config);
			PlayGamesPlatform.Activate();
			
			sp = new ServiceAPI( cons.apiKey, cons.secretKey );
			
			GameObject pushObj = new GameObject("pushObj");
			TagMgr.pushAndroid = pushObj.AddComponent<PushNotificationAndroid>();
			// The push helper survives scene loads, so the push registration after login can still
			// reach it.
			DontDestroyOnLoad(pushObj);
			if(TagMgr.pushAndroid != null) {
				TagMgr.pushAndroid.CallAndroidAPIGetCountry();
				TagMgr.pushAndroid.CallAndroidAPIGetAccount();
				TagMgr.pushAndroid.CallAndroidAPIGetMobileCountryCode();
			}
			
			GoogleAnalyticsV3.instance.LogScreen("LogoUIMgr");
		}
	}
	
	/// <summary>
	/// When `mcc` equals `koreaMCC`, an `AgreedVelrovo` object is spawned and the flow parks in
	/// `Agreed`, which `LateUpdate` ignores until `AgreedNext` switches to `PURPLE`; other devices
	/// go straight to `PURPLE`.
	/// </summary>
	public void CheckAndroidAgreed() {
		if(Constant.Instance.koreaMCC.Equals(Constant.Instance.mcc)) {
			GameObject obj = new GameObject("AgreedObject");
			obj.AddComponent<AgreedVelrovo>();
			googleLogo.SetActive(false);
			type = LOGO_TYPE.Agreed;
			mark_icon.SetActive(true);
		} else {
			type = LOGO_TYPE.PURPLE;
			mark_icon.SetActive(false);
		}
	}
	
	public void AgreedNext() {
		purple.SetActive(true);
		type = LOGO_TYPE.PURPLE;
	}
	
	/// <summary>
	/// The popup's local position, rotation and scale are reset, so it sits at the `Anchor` origin
	/// whatever the prefab's own transform; `popupidx` is passed to `SetPopup`, for example 22 for
	/// a locked account.
	/// </summary>
	public void CreatePopup(int popupidx) {
		GameObject obj = Instantiate(_Popup);
		obj.transform.parent = Anchor;
		obj.transform.localPosition = Vector3.zero;
		obj.transform.localRotation = Quaternion.identity;
		obj.transform.localScale = Vector3.one;
		
		Popup popup = obj.GetComponent<Popup>();
		popup.SetPopup(popupidx);
	}
	
	public void CreateWaitPopup() {
		GameObject obj = Instantiate(_WaitPopup);
		obj.transform.parent = Anchor;
		obj.transform.localPosition = Vector3.zero;
		obj.transform.localRotation = Quaternion.identity;
		obj.transform.localScale = Vector3.one;
		waitPopup.Push(obj);
	}
	
	/// <summary>
	/// Sends the login request asynchronously and arms the 15-second timer; the `Authenticate`
	/// state then polls `callBackAuthenticate` until a non-waiting code arrives.
	/// </summary>
	private void Authenticate() {
		if(Debug.isDebugBuild) {
			Debug.Log("===================================");
		
			Debug.Log("UserName : " + cons.userName);
			Debug.Log("UserNick : " + cons.userNick);
		}
		userService = sp.BuildUserService();
		userService.Authenticate(cons.userName, cons.password, callBackAuthenticate = new UserResponseAuthenticate());
		loadingBar.gameObject.SetActive(true);
		
		isAuthenticate = true;
		authentTime = 15.0f;
		type = LOGO_TYPE.Authenticate;
	}
	
	/// <summary>
	/// On success the delay is shortened to 0.3 seconds before `Authenticate` runs from
	/// `CNT_GOOGLE_PLAY`; on failure the application quits.
	/// </summary>
	public void LoginCallBackGPGS(bool result) {
		if(result) {
			loadingBar.gameObject.SetActive(true);
			DelayTime = 0.3f;
			type = LOGO_TYPE.CNT_GOOGLE_PLAY;
		} else {
			Application.Quit();
		}
	}
	
	void LateUpdate () {
		if(Debug.isDebugBuild) {
			Debug.Log(type.ToString());
		}
		
		// The timeout is checked before the switch, so expiry in any state overrides that frame's
		// state handling.
		if (isAuthenticate) {
			authentTime -= Time.deltaTime;
			if (authentTime < 0.0f) {
				LoadingMgr.sceneName = LoadingMgr.SCENE_MENU;
				Application.LoadLevel("LoadingUIScene");
				type = LOGO_TYPE.CNT;
				isAuthenticate = false;
				isMainMenuLoading = true;
			}
		}
		if (isMainMenuLoading) return;
		
		switch (type) {
		case LOGO_TYPE.Agreed: break;
		// Example with the default delay: after about 1.5 seconds of frames the logo hides, the
		// delay is restored to 1.5, the title shows and `GOOGLE_PLAY` runs on the next frame.
		case LOGO_TYPE.GOOGLE:
			DelayTime -= Time.deltaTime;
			if (DelayTime < 0.0f) {
				cons.CheckConnect();
				googleLogo.SetActive(false);
				DelayTime = DelayTimeBackup;
				LoadingTitle.SetActive(true);
				type = LOGO_TYPE.GOOGLE_PLAY;
			}
			break;
		case LOGO_TYPE.PURPLE:
			DelayTime -= Time.deltaTime;
			if (DelayTime < 0.0f) {
				cons.CheckConnect();
				purple.SetActive(false);
				DelayTime = DelayTimeBackup;
				LoadingTitle.SetActive(true);
				type = LOGO_TYPE.GOOGLE_PLAY;
			}
			break;
		case LOGO_TYPE.FEEL:
			DelayTime -= Time.deltaTime;
			if (DelayTime < 0.0f) {
				cons.CheckConnect();
				feel.SetActive(false);
				LoadingTitle.SetActive(true);
				type = LOGO_TYPE.GOOGLE_PLAY;
			}
			break;
		// `GOOGLE_PLAY` acts on a single frame: with a connection it authenticates, and without
		// one it loads the menu scene and skips the backend steps.
		case LOGO_TYPE.GOOGLE_PLAY:
			cons.CheckConnect();
			loadingBar.gameObject.SetActive(true);
			if(cons.isConnect) {
				Authenticate();
			} else {
				LoadingMgr.sceneName = LoadingMgr.SCENE_MENU;
				Application.LoadLevel("LoadingUIScene");
				type = LOGO_TYPE.CNT;
			}
			break;
		case LOGO_TYPE.CNT_GOOGLE_PLAY:
			DelayTime -= Time.deltaTime;
			if (DelayTime < 0.0f) {
				// `Authenticate` changes `type`, so this call happens once.
				Authenticate();
			}
			break;
		case LOGO_TYPE.Authenticate:
			int error = callBackAuthenticate.getAttErrorCode ();
			if (Constant.STATUS_SUCCESS == error) {
				if(TagMgr.pushAndroid != null) {
					TagMgr.pushAndroid.RegisterForPush();
				}
				// A locked account shows popup 22, and the `AccountLocked` state loads the menu on
				// the next frame.
				if(Constant.Instance.IsAccountLocked){
					if(Debug.isDebugBuild) {
						Debug.Log("Account Locked !!");
					}
					CreatePopup(22);
					type = LOGO_TYPE.AccountLocked;
					break;
				}else{
					storageService = sp.BuildStorageService();
					storageService.FindDocumentByKeyValue(
						cons.dbName, 
						cons.USER_COLLECTION, 
						cons.userNameKey, 
						Constant.Instance.userName, 
						callBackFindDocumentByKeyValue =new StorageResponseFindDocumentKeyValue());
					type = LOGO_TYPE.CNT_CheckDB;
				}
			} else if (Constant.STATUS_WATEING == error ) {
			} else if( (error == 2000)
				|| (error == 2002)
				|| (error == 2006)
				|| (error == 2009)
				|| (error == 2010)
				|| (error == 2011)
				|| (error == 2012)) {
				userService = sp.BuildUserService();
				userService.CreateUser(cons.userName, cons.password, cons.userName + cons.emailId, callBackCreate = new UserResponseCreate()); 
				type = LOGO_TYPE.CNT_CreateUser;
			} else {
				LoadingMgr.sceneName = LoadingMgr.SCENE_MENU;
				Application.LoadLevel("LoadingUIScene");
				type = LOGO_TYPE.CNT;
			}
			if(Debug.isDebugBuild) {
				Debug.Log (callBackAuthenticate.getAttErrorCode());
			}
			break;
		case LOGO_TYPE.CNT_CreateUser:
			// After a successful create, the flow joins the same push registration and
			// user-document lookup as a successful login.
			if (Constant.STATUS_SUCCESS == callBackCreate.getAttErrorCode()) {
				if(TagMgr.pushAndroid != null) {
					TagMgr.pushAndroid.RegisterForPush();
				}
			  	storageService = sp.BuildStorageService();
				storageService.FindDocumentByKeyValue(
					cons.dbName, 
					cons.USER_COLLECTION, 
					cons.userNameKey, 
					Constant.Instance.userName, 
					callBackFindDocumentByKeyValue = new StorageResponseFindDocumentKeyValue());
				type = LOGO_TYPE.CNT_CheckDB;
			} else if (Constant.STATUS_WATEING == callBackCreate.getAttErrorCode()) {
			} else {
				LoadingMgr.sceneName = LoadingMgr.SCENE_MENU;
				Application.LoadLevel("LoadingUIScene");
				type = LOGO_TYPE.CNT;
			}
			if(Debug.isDebugBuild) {
				Debug.Log (callBackCreate.getAttErrorCode());
			}
			break;
		case LOGO_TYPE.CNT_InsertUser:
			// After an insert or update succeeds, the document is looked up again so `CNT_CheckDB`
			// works on the stored state.
			if (Constant.STATUS_SUCCESS == callBackInsert.getAttErrorCode()) {
				storageService = sp.BuildStorageService();
				storageService.FindDocumentByKeyValue(
					cons.dbName, 
					cons.USER_COLLECTION, 
					cons.userNameKey, 
					Constant.Instance.userName, 
					callBackFindDocumentByKeyValue = new StorageResponseFindDocumentKeyValue());
				type = LOGO_TYPE.CNT_CheckDB;
			} else if (Constant.STATUS_WATEING == callBackInsert.getAttErrorCode()) {
			} else {
				LoadingMgr.sceneName = LoadingMgr.SCENE_MENU;
				Application.LoadLevel("LoadingUIScene");
				type = LOGO_TYPE.CNT;
			}
			if(Debug.isDebugBuild) {
				Debug.Log (callBackInsert.getAttErrorCode());
			}
			break;
		case LOGO_TYPE.CNT_CheckDB:
			// The pending-update flag is checked before the lookup result; it is cleared so the
			// local user string is sent only once per setting.
			if (cons.isUserDataUpdate) {
				storageService = sp.BuildStorageService();
				storageService.UpdateDocumentByKeyValue(cons.dbName, cons.USER_COLLECTION, cons.userNameKey, cons.userName, cons.GetUserStr(), callBackInsert = new StorageResponseInsert());
				type = LOGO_TYPE.CNT_InsertUser;
				cons.isUserDataUpdate = false;
			} else if (Constant.STATUS_SUCCESS == callBackFindDocumentByKeyValue.getAttErrorCode()) {
				// A found document leads to running the `AppVersionCheck` custom code with
				// `APP_VERSION` under `APP_VERSION_KEY`.
				string com = "AppVersionCheck";
				JSONClass obj = new JSONClass();
				obj.Add(cons.APP_VERSION_KEY, cons.APP_VERSION);
				if(Debug.isDebugBuild) {
					Debug.Log(obj.ToString());
				}
						
				customCodeService = sp.BuildCustomCodeService();
				customCodeService.RunJavaCode(com, obj, callBackCustomCodeResponseAppVersionCheck = new CustomCodeResponseAppVersionCheck());
				type = LOGO_TYPE.AppVersionCheck;
			} else if (Constant.STATUS_WATEING == callBackFindDocumentByKeyValue.getAttErrorCode()) {
			} else {
				// Code 2601 resets the local user through `UserInit` and inserts it as a new
				// document; the flow then returns here through `CNT_InsertUser`.
				if(callBackFindDocumentByKeyValue.getAttErrorCode() == 2601) {
					cons.UserInit();
					storageService = sp.BuildStorageService();
					storageService.InsertJSONDocument(cons.dbName, cons.USER_COLLECTION, cons.GetUserStr(), callBackInsert = new StorageResponseInsert());
					type = LOGO_TYPE.CNT_InsertUser;
				} else {
					LoadingMgr.sceneName = LoadingMgr.SCENE_MENU;
					Application.LoadLevel("LoadingUIScene");
					type = LOGO_TYPE.CNT;
				}
			}
			if(Debug.isDebugBuild) {
				Debug.Log (callBackFindDocumentByKeyValue.getAttErrorCode());
			}
			break;
		case LOGO_TYPE.AppVersionCheck:
			if (Constant.STATUS_SUCCESS == callBackCustomCodeResponseAppVersionCheck.getAttErrorCode()) {
				if(Debug.isDebugBuild) {
					Debug.Log(Constant.Instance.GetUserStr());
				}
				
				// `userGlodCS` is read before `TableMgr.LoadForDecrypt` runs, and that saved value
				// is what gets added. Example: 300 with `userGold` 1000 gives 1300, `userGlodCS` 0
				// and `userFreeAD` 1.
				int glodCS = Constant.Instance.userGlodCS;
				TableMgr.LoadForDecrypt(false);
				if(glodCS>0) {
					Constant.Instance.userGlodCS=0;
					Constant.Instance.userFreeAD=1;
					Constant.Instance.userGold = Constant.Instance.userGold + glodCS;
				}
				
				// The merged user data is written back, and `CheckDB` polls this update's
				// response.
				storageService = sp.BuildStorageService();
				storageService.UpdateDocumentByKeyValue(cons.dbName, 
					cons.USER_COLLECTION, 
					cons.userNameKey, 
					cons.userName, 
					cons.GetUserStr(), 
					callBackInsert = new StorageResponseInsert());
				type = LOGO_TYPE.CheckDB;
			} else if (Constant.STATUS_WATEING == callBackCustomCodeResponseAppVersionCheck.getAttErrorCode()) {
			} else {
				LoadingMgr.sceneName = LoadingMgr.SCENE_MENU;
				Application.LoadLevel("LoadingUIScene");
				type = LOGO_TYPE.CNT;
			}
			break;
		case LOGO_TYPE.AccountLocked:
				LoadingMgr.sceneName = LoadingMgr.SCENE_MENU;
				Application.LoadLevel("LoadingUIScene");
				type = LOGO_TYPE.CNT;
			break;
		case LOGO_TYPE.CheckDB:
			// A successful final write sets `CreateDB` to 1 and saves locally with encryption
			// before loading the menu.
			if (Constant.STATUS_SUCCESS == callBackInsert.getAttErrorCode()) {
				Constant.Instance.CreateDB=1;
				TableMgr.SaveForEncrypt(true);
				LoadingMgr.sceneName = LoadingMgr.SCENE_MENU;
				Application.LoadLevel("LoadingUIScene");
			} else if (Constant.STATUS_WATEING == callBackInsert.getAttErrorCode()) {
			} else {
				LoadingMgr.sceneName = LoadingMgr.SCENE_MENU;
				Application.LoadLevel("LoadingUIScene");
				type = LOGO_TYPE.CNT;
			}
			if(Debug.isDebugBuild) {
				Debug.Log (callBackInsert.getAttErrorCode());
			}
			break;
		case LOGO_TYPE.CNT: break;
		}
	}
}
