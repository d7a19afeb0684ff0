/*
 * Runs the in-game HUD and menus of a flight game: it switches the pause, store, landing, gyro and
 * touch-to-start panels, turns button presses into flags and calls on the airplane through TagMgr,
 * and handles Time.timeScale along the way. Purchases change the user's balances locally through
 * Constant.Instance.UpdateUser. When online, it then starts a remote custom-code update whose
 * callback LateUpdate polls each frame before BuyResult finishes the purchase. LateUpdate also
 * drives the user-record lookup and creation sequence while Constant.Instance.CreateDB is 0.
 * Rewarded video callbacks and the shared static addItemConsumableInofIdx decide which consumable
 * an ad grants through Pause_ItemAdd.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.storage;
using com.shephertz.app42.paas.sdk.csharp.customcode;
using com.shephertz.app42.paas.sdk.csharp.user;
using GoogleMobileAds.Api;
using SimpleJSON;
using AssemblyCSharp;


public class GameUIMgr : MonoBehaviour
{
    public GameObject S_M_G;
    public GameObject inGame;
    public GameObject landing;
    public GameObject pause;
    public GameObject gyroSetting;
    public GameObject touchScreen;
	/// <summary>
	/// Shared store panel; Coin_SetActive and Cash_SetActive both toggle it, and the visible grid
	/// decides which page shows.
	/// </summary>
	public GameObject store_02;
	public GameObject UIGrid_G;
	public GameObject UIGrid_M;
    public GameObject tutorial;
    public GameObject inGame_touchMe;
	
    public GameObject GameText;
    public GameObject Bomb_empty_text;
    public GameObject rocket_empty_text;
    public GameObject refresh_empty_text;
    public GameObject gun_empty_text;

    public GameObject npcHP;
    public GameObject npcHpGreenBar;
    public GameObject npcHpRedBar;
	//유니티 광고
    public GameObject advertise;
    public GameObject itmeBtn;

    /// <summary>
    /// Interstitial ad shown by GoogleAdShowResult. It is created and loaded once in Start.
    /// </summary>
    private InterstitialAd interstitialResult;
    [NonSerialized]
    public bool isResult;
	
	public String appVersion = "1.0";
    public String appId = String.Empty;
    public String zoneString = String.Empty;
	[NonSerialized]
	public Camera camera;
	
	//광고 아이템 구매 인덱스
	public static int addItemConsumableInofIdx = -1; 	


	
	private ServiceAPI sp;
	private StorageService storageService;
	private CustomCodeService customCodeService;
	/// <summary>
	/// Pending remote balance update. LateUpdate polls it each frame and, once it leaves the
	/// waiting state, clears it and calls BuyResult.
	/// </summary>
	private CustomCodeResponseUpdateDocumentByKeyValue callBackCustomCodeResponseUpdateDocumentByKeyValue;
	
	/// <summary>
	/// Set when inserting the new user document fails. From then on LateUpdate stops all
	/// account-creation calls for the life of this component.
	/// </summary>
	private bool createError = false;
	private UserService userService;
    /// <summary>
    /// The three storage and user callbacks below form the account-creation state machine in
    /// LateUpdate. A new lookup starts only while all three are null.
    /// </summary>
    private UserResponseCreate callBackCreate;
	private StorageResponseInsert callBackInsertCreate;	
	private StorageResponseFindDocumentKeyValue callBackFindDocumentByKeyValue;

	/// <summary>
	/// Fetched lazily from the tutorial object on the first InGame_Pause.
	/// </summary>
	private Tutorial tuto = default(Tutorial);



	public Transform Anchor;
	//로딩팝업
	[NonSerialized]
	public Stack waitPopup = new Stack();



	public void Coin_SetActive(bool b) {
		store_02.SetActive(b);

	}
	
	public void Cash_SetActive(bool b) {
		store_02.SetActive(b);
	}
	
	/// <summary>
	/// Ignored while the landing screen is up. It hides the pause menu and opens the store on the
	/// UIGrid_M page.
	/// </summary>
	public void Pause_GoCoin() {
		if(landing.activeSelf) {return;}
		
		pause.SetActive(false);
		
		Coin_SetActive(true);
		UIGrid_G.SetActive(false);
		UIGrid_M.SetActive(true);
		
	}
	
	
	public void Pause_GoCash() {
		if(landing.activeSelf) {return;}
		pause.SetActive(false);
		
		Cash_SetActive(true);
		UIGrid_G.SetActive(true);
		UIGrid_M.SetActive(false);

	}
	
	
	/// <summary>
	/// Closes the store and both grids, then reopens the pause menu through InGame_Pause, which
	/// leaves the game frozen.
	/// </summary>
	public void CoinCash_GoPause() {
		UIGrid_G.SetActive(false);
		UIGrid_M.SetActive(false);
		
		store_02.SetActive(false);
		
		InGame_Pause();
	}
	
	
	/// <summary>
	/// Finishes every purchase, whether the remote update succeeded, failed or was skipped offline.
	/// The local balance from UpdateUser is saved encrypted and the top wait popup is removed. The
	/// popup and any item grant then follow WaitPopup.state; the InGame state applies the item
	/// chosen in the pause menu (Pause.idx) at once.
	/// </summary>
	private void BuyResult() {
		TableMgr.SaveForEncrypt(true);
		
		Destroy((GameObject)waitPopup.Pop());

		switch(WaitPopup.state) {
			case WaitPopup.STATE.Gold:
					CreatePopup(20);

				break;
			
			case WaitPopup.STATE.MMoney:
					CreatePopup(20);

				break;
				
			case WaitPopup.STATE.InGame:
				Pause_ItemAdd(true);
				CreatePopup(20);

				break;
				
			case WaitPopup.STATE.None:
				break;	
		}
	}
	
	
	public void GetGold() {
		// Reads the shop_exchange row at the selected index with no offset and looks up the Gold
		// amount of the consumable it names. That amount is added to the user's gold before any
		// server call.
		int prices = TableMgr.item_consumable[TableMgr.shop_exchange[StoreCtl.selectidx + 0].ItemIndex].Gold;
		
		//load
		WaitPopup.state = WaitPopup.STATE.Gold;
		Constant.Instance.UpdateUser(Constant.Instance.userBP, 
			Constant.Instance.userM, 
			(Constant.Instance.userGold) + prices); 

		// Selections at index 2 or above also set userFreeAD on the user record that is saved
		// below.
		if(StoreCtl.selectidx >= 2) {
			Constant.Instance.userFreeAD = 1;
		}
		
		
		
		Constant.Instance.CheckConnect();
		// Online, the whole user record goes to the server and LateUpdate later calls BuyResult.
		// Offline, BuyResult runs straight away.
		if(Constant.Instance.isConnect) {
			const string method = "UpdateDocumentByKeyValue";
			var param = new JSONClass {
				{"ver", Constant.Instance.APP_VERSION},
				{"dbName", Constant.Instance.dbName},
				{ "collection", Constant.Instance.USER_COLLECTION },
				{ "user", Constant.Instance.GetUserStr()},
			};
			
			//# LOG Start
	        if(Debug.isDebugBuild) {
				Debug.Log(param.ToString());
			}
			//# LOG End
			
			customCodeService = sp.BuildCustomCodeService();
        	customCodeService.RunJavaCode(method, param, callBackCustomCodeResponseUpdateDocumentByKeyValue = new CustomCodeResponseUpdateDocumentByKeyValue());
		
		} else {
			BuyResult();
		}

	}
	
	public void GetMMoney() {
		// M-money exchange rows sit 6 rows after the gold rows in shop_exchange, so the same
		// StoreCtl.selectidx is offset by 6. The gold price and the M-money gained come from that
		// one row.
		int price_gold = TableMgr.shop_exchange[StoreCtl.selectidx + 6].Price_Gold;
		int mmoney = TableMgr.item_consumable[TableMgr.shop_exchange[StoreCtl.selectidx + 6].ItemIndex].Mmoney;
		
		// The balance check happens before any state change. If gold is short, popup 6 shows and
		// nothing is updated.
		if(Constant.Instance.userGold >= price_gold) {
			this.CreateWaitPopup();
	
			//load
			WaitPopup.state = WaitPopup.STATE.MMoney;
			Constant.Instance.UpdateUser(Constant.Instance.userBP, 
					Constant.Instance.userM + mmoney,
					Constant.Instance.userGold - price_gold);

			
			//data save
			Constant.Instance.CheckConnect();
			if(Constant.Instance.isConnect) {
				const string method = "UpdateDocumentByKeyValue";
				var param = new JSONClass {
					{"ver", Constant.Instance.APP_VERSION},
					{"dbName", Constant.Instance.dbName},
					{ "collection", Constant.Instance.USER_COLLECTION },
					{ "user", Constant.Instance.GetUserStr()},
				};
				
				//# LOG Start
		        if(Debug.isDebugBuild) {
					Debug.Log(param.ToString());
				}
				//# LOG End
				
				customCodeService = sp.BuildCustomCodeService();
	        	customCodeService.RunJavaCode(method, param, callBackCustomCodeResponseUpdateDocumentByKeyValue = new CustomCodeResponseUpdateDocumentByKeyValue());
			
			} else {
				BuyResult();
			}
		} else {
			CreatePopup(6);
		}
	}
	
	private void Awake() {
		appId = "YOUR_ADCOLONY_APP_ID";
		zoneString = "YOUR_ADCOLONY_ZONE_ID";
		
		// Registers the app and its single zone with the rewarded-video SDK and hooks both result
		// callbacks. This is done in Awake, so the hooks exist before Start or any ad request.
		AdColony.Configure(appVersion, appId, new string[] { zoneString });
		AdColony.OnV4VCResult = OnV4VCResult;
		AdColony.OnVideoFinished = OnVideoFinished;
	}

	/// <summary>
	/// Grants the pending reward when the video was shown. The index is reset afterwards in every
	/// case, so if OnV4VCResult already granted the item, this call finds -1 and does not apply it
	/// again.
	/// </summary>
	public void OnVideoFinished( bool ad_shown )
    {
		if(ad_shown && addItemConsumableInofIdx != -1){
			Pause_ItemAdd(false);
		}		
        addItemConsumableInofIdx = -1;
    }
	
    private void OnV4VCResult(bool success, string name, int amount)
    {
        // A failed reward leaves addItemConsumableInofIdx as it is. OnVideoFinished then decides
        // whether the item is still granted.
        if(success)
        {
			if(addItemConsumableInofIdx != -1){
				Pause_ItemAdd(false);
			}
        	addItemConsumableInofIdx = -1;
        }
        else
        {
        
        }
    }
	
	public void UnityAdShow(){
		if(AdColony.IsV4VCAvailable(zoneString))
        {
            // With hasPopupDialogue fixed to false, the video is always shown directly without an
            // offer dialog, and completion is not guaranteed.
            bool hasPopupDialogue = false;
			bool guaranteeCompletion = false;
            if(hasPopupDialogue)
            {
            	AdColony.OfferV4VC(guaranteeCompletion, zoneString);
            }
            else
            {
                AdColony.ShowV4VC(guaranteeCompletion, zoneString);
            }
        }
        else
        {
            print("V4VC Ad Not Available");
        }
	}

    public void ActiveGameText(){
        if(!GameText.activeSelf){
            GameText.SetActive(true);
        }
            
    }


    public void ActiveBomb_empty_text(){
        if(!Bomb_empty_text.activeSelf){
            Bomb_empty_text.SetActive(true);
        }
        
    }

    public void Activerocket_empty_text(){
        if(!rocket_empty_text.activeSelf){
            rocket_empty_text.SetActive(true);
        }
        
    }

    public void Activerefresh_empty_text(){
        if(!refresh_empty_text.activeSelf){
            refresh_empty_text.SetActive(true);
        }
        
    }

    public void Activegun_empty_text()
    {
        if (!gun_empty_text.activeSelf)
        {
            gun_empty_text.SetActive(true);
        }
        
    }
    
    public void SetCamDepth(int depth) {
    	// camera is found in Start, so calling this earlier leaves camera null.
    	camera.depth = depth;
    }

	void Start()
    {
        // Registers itself in TagMgr so that other components can reach the UI manager and its
        // panels.
        TagMgr.GameUIMgr = this;
        
        advertise.SetActive(false);
        itmeBtn.SetActive(true);
        
        // Client for the storage, user and custom-code services. Each purchase and account step
        // builds its service object from it.
        sp = new ServiceAPI(Constant.Instance.apiKey, Constant.Instance.secretKey);
        
		interstitialResult = new InterstitialAd(Constant.Instance.GOOGLE_AD_ID_RESULT);
        // Create an empty ad request.
        AdRequest request = new AdRequest.Builder().Build();
        // Load the interstitial with the request.
        interstitialResult.LoadAd(request);

    	camera = GetComponentInChildren<Camera>();
        
        // Starting layout: only the touch-to-start screen is visible until TouchScreen_GameStar
        // runs.
        S_M_G.SetActive(false);
        inGame.SetActive(false);
        landing.SetActive(false);
        pause.SetActive(false);
        touchScreen.SetActive(true);
        inGame_touchMe.SetActive(false);
        gyroSetting.SetActive(false);
		
		addItemConsumableInofIdx = -1;
        
    }
    
    /// <summary>
    /// Leaving the app opens the pause menu, except while a rewarded video is pending. Showing the
    /// video itself sends the app to the background.
    /// </summary>
    void OnApplicationPause(bool pauseStatus) {
        if (pauseStatus) {
        	if(addItemConsumableInofIdx == -1) {
            	InGame_Pause();
	        }
	        
	    }
    }
    
    void OnApplicationFocus (bool focusStatus) {
        if (focusStatus) {  
        } 
        else {
			if(addItemConsumableInofIdx == -1) {
        			InGame_Pause();
	        }
	    }
    }
    
    void LateUpdate () {
    	// Refreshes isConnect every frame. The account-creation block below re-checks it right
    	// before its calls.
    	Constant.Instance.CheckConnect();
    	
		// The back key is ignored while a purchase is waiting. Otherwise it closes the store into
		// the pause menu, resumes from the pause menu, or pauses a running game.
		if(Input.GetKeyUp(KeyCode.Escape) && WaitPopup.state == WaitPopup.STATE.None) {
			if(store_02.activeSelf) {
				store_02.SetActive(false);
				InGame_Pause();
			} 
			else if(store_02.activeSelf) {
				store_02.SetActive(false);
				InGame_Pause();
			} else if(pause.activeSelf){
				Pause_InGame();
			} else {
				InGame_Pause();
			}
		}

		if(callBackCustomCodeResponseUpdateDocumentByKeyValue != null){
        	// A waiting status keeps the callback for the next frame. Success and every other
        	// status both clear it and complete the purchase through BuyResult.
        	if(Constant.STATUS_SUCCESS == callBackCustomCodeResponseUpdateDocumentByKeyValue.getAttErrorCode()){
				callBackCustomCodeResponseUpdateDocumentByKeyValue = null;
    			BuyResult();
		    }else if(Constant.STATUS_WATEING == callBackCustomCodeResponseUpdateDocumentByKeyValue.getAttErrorCode()){
				
			}else{
				callBackCustomCodeResponseUpdateDocumentByKeyValue = null;
				BuyResult();
			}
		}
		
    	// The account setup runs while CreateDB is 0. Find the user's document, and if the find
    	// fails, create a user and then insert the document. Each step's callback is polled on
    	// later frames until its status leaves the waiting state.
    	if(Constant.Instance.CreateDB == 0) {
        	Constant.Instance.CheckConnect();
        	if(Constant.Instance.isConnect) {
				//# LOG Start
        		if(Debug.isDebugBuild) {
					// Debug builds use the device identifier as the user name for the lookup and
					// account creation.
					Constant.Instance.userName = SystemInfo.deviceUniqueIdentifier;
				}
				//# LOG End
				
				if(!createError) {
					// Only starts a lookup when no step is in flight, so repeated frames do not
					// send duplicate requests.
					if(callBackCreate == null && callBackInsertCreate == null && callBackFindDocumentByKeyValue == null) {	
						storageService = sp.BuildStorageService();
						storageService.FindDocumentByKeyValue(Constant.Instance.dbName, Constant.Instance.USER_COLLECTION, Constant.Instance.userNameKey, Constant.Instance.userName, callBackFindDocumentByKeyValue = new StorageResponseFindDocumentKeyValue());
					}
					if(callBackCreate != null){
						print(callBackCreate.getAttErrorCode());
						// A successful create and a failed one (for example, the user may already
						// exist) both lead to inserting the user document.
						if(Constant.STATUS_SUCCESS == callBackCreate.getAttErrorCode()){
							callBackCreate = null;
				
							storageService = sp.BuildStorageService();
						    storageService.InsertJSONDocument(Constant.Instance.dbName, Constant.Instance.USER_COLLECTION, Constant.Instance.GetUserStr(), callBackInsertCreate = new StorageResponseInsert());
					    }else if(Constant.STATUS_WATEING == callBackCreate.getAttErrorCode()){
					    }else{
							callBackCreate = null;
							storageService = sp.BuildStorageService();
						    storageService.InsertJSONDocument(Constant.Instance.dbName, Constant.Instance.USER_COLLECTION, Constant.Instance.GetUserStr(), callBackInsertCreate = new StorageResponseInsert());
					    }
					}
					
					if(callBackFindDocumentByKeyValue != null){ 
						print(callBackFindDocumentByKeyValue.getAttErrorCode());
						if(Constant.STATUS_SUCCESS == callBackFindDocumentByKeyValue.getAttErrorCode()){
				    		callBackFindDocumentByKeyValue = null;
							
							// An existing document ends setup. CreateDB 1 stops this block on
							// later frames.
							Constant.Instance.CreateDB = 1; //기존 정보가 있는 경우
							TableMgr.SaveForEncrypt(true);
						}else if(Constant.STATUS_WATEING == callBackFindDocumentByKeyValue.getAttErrorCode()){
							
						}else{
							callBackFindDocumentByKeyValue = null;
							userService = sp.BuildUserService();
							// The e-mail address is built by appending emailId to the user name.
							userService.CreateUser(Constant.Instance.userName, Constant.Instance.password, Constant.Instance.userName + Constant.Instance.emailId , callBackCreate = new UserResponseCreate());
						}
					}
					
					if(callBackInsertCreate != null){ 
						print(callBackInsertCreate.getAttErrorCode());
						if(Constant.STATUS_SUCCESS == callBackInsertCreate.getAttErrorCode()){
				    		callBackInsertCreate = null;
							
							Constant.Instance.CreateDB = 1;
							TableMgr.SaveForEncrypt(true);
						}else if(Constant.STATUS_WATEING == callBackInsertCreate.getAttErrorCode()){
					    }else{
							// A failed insert stops all further attempts, and CreateDB stays 0.
							createError = true;
						}
					}
				}
        	}
        }


    }
    
    public void ReGyroSetting() {
    	// Recalibrates the airplane's tilt input, closes the gyro panel and unfreezes time.
    	// Pause_GyroReSetting opens that panel without changing timeScale, so the game stays
    	// frozen until this runs.
    	TagMgr.AirplaneCtl.InitAcceleration();
    	gyroSetting.SetActive(false);
    	Time.timeScale = 1;
    }

    public void GoogleAdShowResult() {
    	if(interstitialResult.IsLoaded())
        {
            interstitialResult.Show();
        }
        else
        {
            print("interstitialResult is not ready yet.");
        }
    }

	public void ShowAd(){
		// Builds the in-game popup from the pending ad item and freezes time.
		CreatePopupIngame(-1);
		Time.timeScale = 0;

	}
	
	/// <summary>
	/// Every popup is placed under Anchor with its local transform reset, so the prefab appears at
	/// the anchor's origin at unit scale. popupidx selects the popup's content in Popup.SetPopup.
	/// </summary>
	public void CreatePopup(int popupidx) {
		GameObject newObj_popup = Instantiate(_Popup);
		newObj_popup.transform.parent = Anchor;
		newObj_popup.transform.localPosition = Vector3.zero;
		newObj_popup.transform.localRotation = Quaternion.identity;
		newObj_popup.transform.localScale = Vector3.one;
		
		Popup newPopup = newObj_popup.GetComponent<Popup>();
		newPopup.SetPopup(popupidx);
	}


    public GameObject _Popup ;

    public  void CreateDropItemText(string s)
    {
        GameObject newObj_popup = Instantiate(_DropItemText);
        newObj_popup.transform.parent = Anchor;
        newObj_popup.transform.localPosition = Vector3.zero;
        newObj_popup.transform.localRotation = Quaternion.identity;
        newObj_popup.transform.localScale = Vector3.one;

        DropItemText newPopup = newObj_popup.GetComponent<DropItemText>();
        newPopup.SetText(s);
    }

    public GameObject _DropItemText;

    public void CreatePopupIngame(int popupidx)
    {
		GameObject newObj_popup = Instantiate(_PopupIngame);
		newObj_popup.transform.parent = Anchor;
		newObj_popup.transform.localPosition = Vector3.zero;
		newObj_popup.transform.localRotation = Quaternion.identity;
		newObj_popup.transform.localScale = Vector3.one;
		
		PopupIngame newPopup = newObj_popup.GetComponent<PopupIngame>();
		newPopup.SetPopup(popupidx);

		// Reads addItemConsumableInofIdx, so the pending ad item must be a valid table row before
		// this is called. The icon lit below matches its type: repair 0, missile resupply 1,
		// shield 2, extra time 3.
		newPopup.itemDes.text = TableMgr.Item_Consumable_Desc(addItemConsumableInofIdx);
		
	    switch(TableMgr.item_consumable[addItemConsumableInofIdx].ItemType) {

				case TableMgr.ITEMTYPE_MISSILE_RESUPPLIES :
			        newPopup.icons[1].SetActive(true);
					break;
				case TableMgr.ITEMTYPE_REPAIR_SERVISE :
			        newPopup.icons[0].SetActive(true);
					break;
				case TableMgr.ITEMTYPE_UNIVERSAL_SHIELD :
					newPopup.icons[2].SetActive(true);
					break;
				case TableMgr.ITEMTYPE_TIME_TESTING :
					newPopup.icons[3].SetActive(true);
					break;
				case TableMgr.ITEMTYPE_HP :
					break;
				case TableMgr.ITEMTYPE_FRESH  :   
					break;
				case TableMgr.ITEMTYPE_AMMO :
					break;
				case TableMgr.ITEMTYPE_BOMB :
					
					break;
		}
	}
	
	
	/// <summary>
	/// The ad button replaces the item button only when a rewarded video is ready. In that case the
	/// item to grant is stored for the ad callbacks.
	/// </summary>
	public void CreateAdButton(int ConsumableInofIdx){
		//보상형 광고 테스트
		if(AdColony.IsV4VCAvailable(zoneString))
		{
			addItemConsumableInofIdx = ConsumableInofIdx;
	        advertise.SetActive(true);
	        itmeBtn.SetActive(false);
	    }  
	}
    
    public void CreateWaitPopup() {
		GameObject newObj_popup = Instantiate(_WaitPopup);
		newObj_popup.transform.parent = Anchor;
		newObj_popup.transform.localPosition = Vector3.zero;
		newObj_popup.transform.localRotation = Quaternion.identity;
		newObj_popup.transform.localScale = Vector3.one;
		
		waitPopup.Push(newObj_popup);
    }
	
	public GameObject _PopupIngame;
	public GameObject _WaitPopup;
    
    /// <summary>
    /// Creates a green or red HP bar from the template under the npcHP container and returns it for
    /// the caller to update.
    /// </summary>
    public GameObject CreateNpcHpBar(bool isGreen) {
    	GameObject newObj_npchp;
    	
    	if(isGreen) {
    		newObj_npchp = Instantiate(npcHpGreenBar);
    	} else {
    		newObj_npchp = Instantiate(npcHpRedBar);
    	}
    	
    	
		newObj_npchp.transform.parent = npcHP.transform;
		newObj_npchp.transform.localPosition = Vector3.zero;
		newObj_npchp.transform.localRotation = Quaternion.identity;
		newObj_npchp.transform.localScale = Vector3.one;
		
		return newObj_npchp;
    }
    
	/// <summary>
    /// 화면 일시 정지
    /// </summary>
    public void InGame_Pause() {
    	if(tuto == null) {
    		tuto = tutorial.GetComponent<Tutorial>();
    	}
    	
        // Pausing is refused while the start screen, tutorial, landing, store or gyro panel is
        // active.
        if(touchScreen.activeSelf || tuto.isTutorialActive() || landing.activeSelf || store_02.activeSelf || gyroSetting.activeSelf) {
    		return;
    	}
        
        if(Debug.isDebugBuild) {
    		Debug.Log("OnClickPause()");
    	}
    	
    		
  		// Cancels an active booster by restoring base speed from MoveSpeed instead of subtracting.
  		// Because the flag is cleared, a later BoosterUpRelease subtracts nothing.
  		if(TagMgr.AirplaneCtl.isBoosterUp == true) {
			TagMgr.AirplaneCtl.isBoosterUp = false;
			TagMgr.AirplaneCtl.speed = TagMgr.AirplaneCtl.MoveSpeed();
		}

    	inGame.SetActive(false);
    	pause.SetActive(true);
        S_M_G.SetActive(true);
        Time.timeScale = 0;
    }
    
    public void InGame_GoLanding() {
		// A failed run (time up, hp at zero, landing not complete) goes straight to the frozen
		// landing screen. A successful one first shows the touch-me prompt, and the second call,
		// made from InGame_TouchMe, finds that prompt active and proceeds.
		if(inGame_touchMe.activeSelf || TagMgr.SpotCtl.LimitedTime <= 0 || TagMgr.AirplaneCtl.hp <= 0 || !Landing.isComplete) {
			inGame.SetActive(false);
			S_M_G.SetActive(true);
			landing.SetActive(true);

			if(null == TagMgr.Landing) {TagMgr.Landing = landing.GetComponent<Landing>();}
			TagMgr.Landing.SetLanding();

			Time.timeScale = 0;
		} else {
			inGame_touchMe.SetActive(true);
		}
    }
    
    /// <summary>
    /// 게임 클리어후
    /// </summary>
    public void InGame_TouchMe() {
		InGame_GoLanding();
    }
    
    /// <summary>
    /// 건이 눌러졌을때
    /// </summary>
    public void InGame_GunPress() {
    	TagMgr.AirplaneCtl.isGun = true;
    	TagMgr.BtnGun.SetGunAction(true);
    	
    	if(Debug.isDebugBuild) {
	    	Debug.Log("InGame_GunPress");
	    }
    }
    
    /// <summary>
    /// 건 버튼이 땜쳤을 떼
    /// </summary>
    public void InGame_GunRelease() {
    	TagMgr.AirplaneCtl.isGun = false;
    	TagMgr.BtnGun.SetGunAction(false);
    	
    	if(Debug.isDebugBuild) {
	    	Debug.Log("InGame_GunRelease");
	    }
    }
    
    /// <summary>
    /// 부스터 버튼이 눌러졌을 때
    /// </summary>
    public void InGame_BoosterUpPress() {
    	// The flag keeps repeated presses from stacking the bonus. For example, with speed 10 and
    	// boosterUpAdd 5, a press gives 15 and a release gives 10.
    	if(TagMgr.AirplaneCtl.isBoosterUp == false) {
    		TagMgr.AirplaneCtl.isBoosterUp = true;
    		TagMgr.AirplaneCtl.speed += TagMgr.AirplaneCtl.boosterUpAdd;
    	}
    	
    	if(Debug.isDebugBuild) {
	    	Debug.Log("InGame_BoosterUpPress");
	    }
    }
    
    public void InGame_BoosterUpRelease() {
    	if(TagMgr.AirplaneCtl.isBoosterUp == true) {
    		TagMgr.AirplaneCtl.isBoosterUp = false;
    		TagMgr.AirplaneCtl.speed -= TagMgr.AirplaneCtl.boosterUpAdd;
    	}
    	
    	if(Debug.isDebugBuild) {
	    	Debug.Log("InGame_BoosterUpRelease");
	    }
	    
    }
    
    public void InGame_BombPress() {
    	if(Debug.isDebugBuild) {
	    	Debug.Log("InGame_BombRelease()");
	    }
			// Press prepares the bomb and release drops it through AirplaneCtl.Bomb.
			TagMgr.AirplaneCtl.InitBomb();
    }
    public void InGame_BombRelease() {
    	if(Debug.isDebugBuild) {
	    	Debug.Log("InGame_BombRelease()");
	    }
    		TagMgr.AirplaneCtl.Bomb();
    }
    
    public void InGame_MissilePress() {
    	if(Debug.isDebugBuild) {
	    	Debug.Log("InGame_MissilePress");
	    }
    	TagMgr.AirplaneCtl.isMissile = true;
    }
    
    public void InGame_MissileRelease() {
    	if(Debug.isDebugBuild) {
	    	Debug.Log("InGame_MissileRelease");
	    }
    	TagMgr.AirplaneCtl.isMissile = false;
    }
    
    public void InGame_DummyRelease() {
    	TagMgr.AirplaneCtl.Dummy();
    	
    	if(Debug.isDebugBuild) {
	    	Debug.Log("InGame_DummyRelease");
	    }
    }
    
    public void Landing_ReStart() {
	    if(Debug.isDebugBuild) {
	    	Debug.Log("Landing_ReStart()");
	    }
    	
    	// Each branch sets LoadingMgr.sceneName before loading LoadingUIScene, which reads it.
    	// Tutorial runs reload the tutorial for user group 1 or 2, choice_camp_pop 1 returns to
    	// the menu, and anything else restarts the game.
    	if(MainUIMgr.isTutorial) {
      		if(Constant.Instance.userGroup == 1) {
	    		LoadingMgr.sceneName = LoadingMgr.SCENE_C_TUTORIAL;
	    	}else if(Constant.Instance.userGroup == 2) {
	    		LoadingMgr.sceneName = LoadingMgr.SCENE_A_TUTORIAL;
	    	}
    	  	Application.LoadLevel("LoadingUIScene");
    	}else if(TableMgr.choice_camp_pop == 1){
      		LoadingMgr.sceneName = LoadingMgr.SCENE_MENU;
    	  	Application.LoadLevel("LoadingUIScene");
    	}else {
      		LoadingMgr.sceneName = LoadingMgr.SCENE_GAME;
    	  	Application.LoadLevel("LoadingUIScene");
    	}
    	
    	// Restores time, which pause and landing set to 0, so the next scene does not start
    	// frozen.
    	Time.timeScale = 1;
    }
    
    public void Pause_InGame() {
	    if(Debug.isDebugBuild) {
	    	Debug.Log("Pause_InGame()");
	    }
    	
    	pause.SetActive(false);
    	S_M_G.SetActive(false);
    	
    	inGame.SetActive(true);

		Time.timeScale = 1;
    }
    
    public void Pause_MainMenu() {
	    if(Debug.isDebugBuild) {
	    	Debug.Log("Pause_MainMenu()");
	    }
    	
    	MainUIMgr.isTutorial = false;
    	// Unlike Pause_SelectMission, this also resets the main menu state to Main before loading
    	// the menu scene.
    	MainUIMgr.SetState(MainUIMgr.STATE.Main);
    	
		LoadingMgr.sceneName = LoadingMgr.SCENE_MENU;
    	Application.LoadLevel("LoadingUIScene");
    	
		Time.timeScale = 1;
    }
    
    public void Pause_SelectMission() {
    	if(Debug.isDebugBuild) {
	    	Debug.Log("Pause_SelectMission()");
	    }
    	
    	MainUIMgr.isTutorial = false;
    	LoadingMgr.sceneName = LoadingMgr.SCENE_MENU;
    	Application.LoadLevel("LoadingUIScene");
    	
		Time.timeScale = 1;
    }
    
	public void Pause_GyroReSetting() {
		pause.SetActive(false);
    	S_M_G.SetActive(false);
    	
    	inGame.SetActive(true);
    	gyroSetting.SetActive(true);
    	

    }
    
    public void Pause_ItemAdd(bool isInGame) {
    	// The item comes from the pause menu selection (Pause.idx) for purchases, or from the
    	// pending ad index for rewarded videos. Only the ad path sets the airplane's isAd flags.
    	int consumableInofIdx = addItemConsumableInofIdx;
    	
		if(isInGame) {
			consumableInofIdx = Pause.idx;
		}else {
    		if(Debug.isDebugBuild) {
				addItemConsumableInofIdx = -1;
			}
    	}
    	
	    if(Debug.isDebugBuild) {
	    	Debug.Log("아이템 구입 인덱스: " + consumableInofIdx);
	    	Debug.Log("itemidx : " + consumableInofIdx);
		    Debug.Log(TableMgr.Item_Consumable_Name(consumableInofIdx));
		    Debug.Log(TableMgr.Item_Consumable_Desc(consumableInofIdx));
		    Debug.Log(TableMgr.item_consumable[consumableInofIdx].ItemType);
	    }
	    
		switch(TableMgr.item_consumable[consumableInofIdx].ItemType) {
			case TableMgr.ITEMTYPE_MISSILE_RESUPPLIES :
				
				if(!isInGame) {
					TagMgr.AirplaneCtl.isAdReload = true;
				}
				
	    		// A RecoveryRate of 50 only raises each count up to half its load, using integer
	    		// division. With a BombLoad of 7 the floor is 3: a count of 1 becomes 3 and a
	    		// count of 5 stays 5. Any other rate refills both loads fully.
	    		if(TableMgr.item_consumable[consumableInofIdx].RecoveryRate == 50) {
	    			if(TagMgr.AirplaneCtl.bombCnt < TableMgr.fighter[TagMgr.AirplaneCtl.tableIndex].BombLoad /2 ) {
	    				TagMgr.AirplaneCtl.bombCnt =  TableMgr.fighter[TagMgr.AirplaneCtl.tableIndex].BombLoad /2;
	    			}
	    			
	    			if(TagMgr.AirplaneCtl.missileCnt < TableMgr.fighter[TagMgr.AirplaneCtl.tableIndex].RocketLoad /2) {
	    				TagMgr.AirplaneCtl.missileCnt =  TableMgr.fighter[TagMgr.AirplaneCtl.tableIndex].RocketLoad /2;
	    			}
	    		} else {
	    			TagMgr.AirplaneCtl.bombCnt = TableMgr.fighter[TagMgr.AirplaneCtl.tableIndex].BombLoad;
	    			TagMgr.AirplaneCtl.missileCnt = TableMgr.fighter[TagMgr.AirplaneCtl.tableIndex].RocketLoad;
	    		
	    		}
	    		
	    		// The bomb and missile buttons are re-initialized so that they reflect the new
	    		// counts.
	    		TagMgr.BtnBomb.Init();
	    		TagMgr.BtnMissile.Init();
	    		
	    		if(TableMgr.item_consumable[consumableInofIdx].EffectIndex > -1) {
		 			GameObject newObjEff = TagMgr.EffectMgr.Create(TableMgr.item_consumable[consumableInofIdx].EffectIndex, Vector3.zero);
					
					if(null != newObjEff) {
						// The effect is attached to the plane's smoke transform with its local
						// offset cleared, so it follows the plane. An EffectIndex of -1 or below
						// means the item has no effect.
						newObjEff.transform.parent = TagMgr.AirplaneCtl.w1_plane_dy_smoke02;
						newObjEff.transform.localPosition = Vector3.zero;
						newObjEff.transform.localRotation = Quaternion.identity;
					}
				}     		
				break;
			case TableMgr.ITEMTYPE_REPAIR_SERVISE :
				if(!isInGame) {
					TagMgr.AirplaneCtl.isAdhp = true;
				}
	    		if(TableMgr.item_consumable[consumableInofIdx].RecoveryRate == 50) {
	    			// Assigns rather than raises: with a rate of 50, hp becomes half of the
	    			// fighter's HP even when the current hp is higher.
	    			TagMgr.AirplaneCtl.hp = TableMgr.fighter[TagMgr.AirplaneCtl.tableIndex].HP/2;
	    		}else {
		    		TagMgr.AirplaneCtl.hp = TableMgr.fighter[TagMgr.AirplaneCtl.tableIndex].HP;
	    		}
	    		
	    		TagMgr.AirPlaneHP.Init();
	    		
	    		
	    		
	    		if(TableMgr.item_consumable[consumableInofIdx].EffectIndex > -1) {
		 			GameObject newObjEff = TagMgr.EffectMgr.Create(TableMgr.item_consumable[consumableInofIdx].EffectIndex, Vector3.zero);
					
					if(null != newObjEff) {
						newObjEff.transform.parent = TagMgr.AirplaneCtl.w1_plane_dy_smoke02;
						newObjEff.transform.localPosition = Vector3.zero;
						newObjEff.transform.localRotation = Quaternion.identity;
					}
				}
				
				break;
			case TableMgr.ITEMTYPE_UNIVERSAL_SHIELD :
				if(!isInGame) {
					TagMgr.AirplaneCtl.isAdShild = true;
				}
				// The item's ServiceTime is stored before StartAvoidability so that the shield
				// uses this item's duration.
				TagMgr.AirplaneCtl.AvoidabilityTimeBackup = TableMgr.item_consumable[consumableInofIdx].ServiceTime;
				
				TagMgr.AirplaneCtl.StartAvoidability();
				TagMgr.AirplaneCtl.CreateAvoidabilityEffect();
				
				if(TableMgr.item_consumable[consumableInofIdx].EffectIndex > -1) {
		 			GameObject newObjEff = TagMgr.EffectMgr.Create(TableMgr.item_consumable[consumableInofIdx].EffectIndex, Vector3.zero);
					
					if(null != newObjEff) {
						newObjEff.transform.parent = TagMgr.AirplaneCtl.w1_plane_dy_smoke02;
						newObjEff.transform.localPosition = Vector3.zero;
						newObjEff.transform.localRotation = Quaternion.identity;
					}
				}
				break;
			case TableMgr.ITEMTYPE_TIME_TESTING :
				if(!isInGame) {
					TagMgr.AirplaneCtl.isAdTime = true;
				}
				// Extends the mission timer by the item's ServiceTime.
				TagMgr.SpotCtl.LimitedTime += TableMgr.item_consumable[consumableInofIdx].ServiceTime;
				
				if(TableMgr.item_consumable[consumableInofIdx].EffectIndex > -1) {
		 			GameObject newObjEff = TagMgr.EffectMgr.Create(TableMgr.item_consumable[consumableInofIdx].EffectIndex, Vector3.zero);
					
					if(null != newObjEff) {
						newObjEff.transform.parent = TagMgr.AirplaneCtl.w1_plane_dy_smoke02;
						newObjEff.transform.localPosition = Vector3.zero;
						newObjEff.transform.localRotation = Quaternion.identity;
					}
				}
				break;
			case TableMgr.ITEMTYPE_HP :
				break;
			case TableMgr.ITEMTYPE_FRESH :
				// Resets the dummy cooldown and count to the fighter's table values, then
				// refreshes its button.
				TagMgr.AirplaneCtl.dummyCoolTime = TableMgr.fighter[TagMgr.AirplaneCtl.tableIndex].FlechCoolTime;
				TagMgr.AirplaneCtl.dummyCnt = TableMgr.fighter[TagMgr.AirplaneCtl.tableIndex].FlechetteLoad;
				
				TagMgr.BtnDummy.Init();
				
				if(TableMgr.item_consumable[consumableInofIdx].EffectIndex > -1) {
		 			GameObject newObjEff = TagMgr.EffectMgr.Create(TableMgr.item_consumable[consumableInofIdx].EffectIndex, Vector3.zero);
					
					if(null != newObjEff) {
						newObjEff.transform.parent = TagMgr.AirplaneCtl.w1_plane_dy_smoke02;
						newObjEff.transform.localPosition = Vector3.zero;
						newObjEff.transform.localRotation = Quaternion.identity;
					}
				}
				break;
			case TableMgr.ITEMTYPE_AMMO :
				
				break;
			case TableMgr.ITEMTYPE_BOMB :
				break;
		}
    }
    
    public void Pause_ItemGet() {
		int idx = Pause.idx;

		int gold = TableMgr.item_consumable[idx].PriceGold;
		int mmoney = TableMgr.item_consumable[idx].PriceM;
		print("gold: " + gold);
		print("mmoney: " + mmoney);
		
		Constant.Instance.CheckConnect();
		// Only these four types can be bought here. The other types fall through and nothing
		// happens.
		switch(TableMgr.item_consumable[idx].ItemType) {
        	case TableMgr.ITEMTYPE_MISSILE_RESUPPLIES :
        	case TableMgr.ITEMTYPE_REPAIR_SERVISE :
        	case TableMgr.ITEMTYPE_UNIVERSAL_SHIELD :
			case TableMgr.ITEMTYPE_TIME_TESTING :

				// A positive gold price charges gold. Otherwise the price is taken as M-money. A
				// shortfall shows popup 3 for gold or 4 for M-money and changes nothing.
				if(gold > 0) {
					if(Constant.Instance.userGold >= gold) {
						this.CreateWaitPopup();

						//load
						WaitPopup.state = WaitPopup.STATE.InGame;
						Constant.Instance.UpdateUser(Constant.Instance.userBP, 
							Constant.Instance.userM, 
							(Constant.Instance.userGold) - gold); 
						
						//data save
						if(Constant.Instance.isConnect) {
							const string method = "UpdateDocumentByKeyValue";
							var param = new JSONClass {
								{"ver", Constant.Instance.APP_VERSION},
								{"dbName", Constant.Instance.dbName},
								{ "collection", Constant.Instance.USER_COLLECTION },
								{ "user", Constant.Instance.GetUserStr()},
							};
							
							//# LOG Start
					        if(Debug.isDebugBuild) {
								Debug.Log(param.ToString());
							}
							//# LOG End
							
							customCodeService = sp.BuildCustomCodeService();
				        	customCodeService.RunJavaCode(method, param, callBackCustomCodeResponseUpdateDocumentByKeyValue = new CustomCodeResponseUpdateDocumentByKeyValue());
						
						} else {
							BuyResult();
						}
					} else {
						CreatePopup(3);
					}
				} else {
					if(Constant.Instance.userM >= mmoney) {
						this.CreateWaitPopup();

						//load
						WaitPopup.state = WaitPopup.STATE.InGame;
						Constant.Instance.UpdateUser(Constant.Instance.userBP, 
							(Constant.Instance.userM) - mmoney,
							Constant.Instance.userGold);
						
						//data save
						if(Constant.Instance.isConnect) {
							const string method = "UpdateDocumentByKeyValue";
							var param = new JSONClass {
								{"ver", Constant.Instance.APP_VERSION},
								{"dbName", Constant.Instance.dbName},
								{ "collection", Constant.Instance.USER_COLLECTION },
								{ "user", Constant.Instance.GetUserStr()},
							};
							//# LOG Start
					        if(Debug.isDebugBuild) {
								Debug.Log(param.ToString());
							}
							//# LOG End
							
							customCodeService = sp.BuildCustomCodeService();
				        	customCodeService.RunJavaCode(method, param, callBackCustomCodeResponseUpdateDocumentByKeyValue = new CustomCodeResponseUpdateDocumentByKeyValue());
						
						} else {
							BuyResult();
						}
					} else {
						CreatePopup(4);
					}
				}
				break;
				
        	case TableMgr.ITEMTYPE_FRESH :
				break;
        	case TableMgr.ITEMTYPE_AMMO :
				break;
        	case TableMgr.ITEMTYPE_BOMB :
        	
				break;
		}
    }
    
    public void TouchScreen_GameStar() {
    	touchScreen.SetActive(false);
    	inGame.SetActive(true);
    	
    	// Unpauses the game manager and turns the gun aim on once the start screen is dismissed.
    	TagMgr.GameMgr.isPause = false;
    	
    	TagMgr.SoundMgr.PlaySoundEff(15);
    	TagMgr.AirplaneCtl.GunAmiOnOff(true);
    }
}
