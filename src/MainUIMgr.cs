/*
 * Runs the lobby scene of the game. It switches which menu panels are visible, builds popups and
 * stacked wait popups, charges store purchases against local currency and then sends the user
 * record to the server, and fetches leaderboard data. Server calls don't block: each request keeps
 * its response object in a field, and LateUpdate polls those fields every frame, clearing each one
 * once its error code leaves the waiting status and then acting on it. Purchases set
 * WaitPopup.state before the request, so BuyResult knows which result to show, whether it is
 * reached from that polling or called directly when offline. LateUpdate also handles the back key,
 * toggles the ad button and, while CreateDB is 0, runs a find-create-insert chain that registers
 * the user record.
 */
using UnityEngine;
using System.Collections;

using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.game;
using com.shephertz.app42.paas.sdk.csharp.storage;
using com.shephertz.app42.paas.sdk.csharp.customcode;
using com.shephertz.app42.paas.sdk.csharp.user;
using SimpleJSON;
using AssemblyCSharp;
using GoogleMobileAds.Api;
using System;

public class MainUIMgr : MonoBehaviour {
	
	// Scene Enumerator
	public enum STATE
	{
		Main,
		MissionInfo,
		MissionEp,
		Custom,
	}
	
	/// <summary>
	/// The field is static, so the value holds across scene loads within a session. It is written
	/// by SetState and the mission buttons, and only Loading reads it.
	/// </summary>
	public static STATE state = STATE.Main;
	public GameObject main;
	public GameObject PleaseUpdateNewVersion;
	public GameObject mission;
	public GameObject mission_info;
	public GameObject mission_ep;
	public GameObject custom_mission;
	
	public GameObject store_01;
	public GameObject store_02;
	public GameObject UIGrid_G;
	public GameObject UIGrid_M;
	public GameObject option;
    public GameObject Profile;
	
    public GameObject Rank;
	public GameObject allRank;
    public GameObject nationRank;
    public GameObject nationMyRank;
	
	public GameObject allRankLoading;
	public GameObject nationRankLoading;
	public GameObject nationMyRankLoading;
	
	public GameObject campChoice;
	public GameObject choice_camp_pop;
	
	public GameObject SMGO;
	
	public GameObject _Popup;
	public GameObject _WaitPopup;
	
    [System.NonSerialized]
    public System.Collections.Stack waitPopup = new System.Collections.Stack();

    [System.NonSerialized]
    public static bool isTutorial = false;

	public string appVersion = "1.0";
    public string appId = string.Empty;
    public string zoneString = string.Empty;
	
	public GameObject UIRoot3D;
	public GameObject mainpivot;
	public GameObject w1_b_lobbybackground;
	public GameObject storepivot;
	public GameObject w1_b_shopbackground;
	
	public Transform Anchor;

	public UITexture userImgTexture;
	public UISprite userImgSprite;

	public GameObject GoogleIABEventListener;
	public GameObject StoreKitEventListener;

	/// <summary>
	/// The field is static, so a banner built by an earlier Start is reused when the lobby loads
	/// again. Leaving for a game or tutorial scene destroys it and sets it to null, which makes the
	/// next Start build a fresh one.
	/// </summary>
	public static BannerView bannerView;
	public GameObject bannerViewObj;

	private ServiceAPI sp;
	private StorageService storageService;
	private CustomCodeService customCodeService;
	/// <summary>
	/// Holds the response of the latest user-record update. LateUpdate polls it and calls BuyResult
	/// once it leaves the waiting status.
	/// </summary>
	private CustomCodeResponseUpdateDocumentByKeyValue callBackCustomCodeResponseUpdateDocumentByKeyValue;

	private GameObject exitPopup;
	private bool createError = false;

	private UserService userService;
	private UserResponseCreate callBackCreate;
	private StorageResponseInsert callBackInsertCreate;
	private StorageResponseFindDocumentKeyValue callBackFindDocumentByKeyValue;

	private ScoreBoardService scoreBoardService;
	private ScoreBoardResponseMyRank callBackMyRank;
	private StorageResponseRankAll callBackAllRank;
	private ScoreBoardResponseNationMyRank callBackNationMyRank;
	private StorageResponseNationRank callBackNationRank;
	private ScoreBoardResponseContryMyRank callBackContryMyRank;
	private StorageResponseContryRank callBackContryRank;

	/// <summary>
	/// Each counter starts at 0, meaning no request has been sent. The request method sets it to 1,
	/// and each of its two responses adds one, so the matching loading indicator hides when the
	/// counter reaches 3. Nothing here sets the counters back to 0, so each ranking is requested at
	/// most once while this component lives.
	/// </summary>
	private int isAllRankUpdate = 0;
	private int isNationRankUpdate = 0;
	private int isNationUpdate = 0;
	
	/// <summary>
	/// Returns the signed-in Play Games user's avatar texture, or null when no user is
	/// authenticated, so callers must handle null.
	/// </summary>
	public Texture2D GetImageUser() {
		if(GooglePlayGames.PlayGamesPlatform.Instance.IsAuthenticated()) {
			return GooglePlayGames.PlayGamesPlatform.Instance.localUser.image;
		}
		return null;
	}

    private void OnApplicationPause(bool pauseStatus)
    {
        if (pauseStatus)
        {
        }
    }

    private void OnApplicationFocus(bool focusStatus)
    {
        if (focusStatus)
        {
        }
    }

    /// <summary>
    /// Configures the video ad library and routes its finish and reward callbacks to this component
    /// before Start runs.
    /// </summary>
    private void Awake()
    {
		
        appId = "YOUR_ADCOLONY_APP_ID";

        zoneString = "YOUR_ADCOLONY_ZONE_ID";

        AdColony.Configure(appVersion, appId, zoneString);

        AdColony.OnVideoFinished = OnVideoFinished;
        AdColony.OnV4VCResult = OnV4VCResult;
    }
    public void OnVideoFinished(bool ad_shown)
    {
    }

    /// <summary>
    /// Rewards a finished rewarded video. On success it adds iGold gold and iMoney money through
    /// UpdateUser; with 1 and 0, a user with 10 gold ends at 11 and money is unchanged. The whole
    /// user record is then sent to the server. The wait popup and the AddFreeGold state are set
    /// first, so BuyResult, reached when LateUpdate sees the response finish, closes that popup and
    /// resets the state to None without showing a result popup.
    /// </summary>
    private void OnV4VCResult(bool success, string name, int amount)
    {
        if (success == true)
        {              

            int iGold = 1;                     //상품 갯수 조절
            int iMoney = 0;                     //상품 갯수 조절

            CreateWaitPopup();
            WaitPopup.state = WaitPopup.STATE.AddFreeGold;
            Constant.Instance.UpdateUser(Constant.Instance.userBP, Constant.Instance.userM + iMoney, Constant.Instance.userGold + iGold);

            // 골드 Update 후 서버 전송
            String method = "UpdateDocumentByKeyValue";
            // The server method receives the app version, the database and collection names, and
            // the serialized user record. Every purchase path in this class builds the same
            // argument set.
            JSONClass arguments = new JSONClass();
            arguments.Add("ver", Constant.Instance.APP_VERSION);
            arguments.Add("dbName", Constant.Instance.dbName);
            arguments.Add("collection", Constant.Instance.USER_COLLECTION);
            arguments.Add("user", Constant.Instance.GetUserStr());

			if(Debug.isDebugBuild) {
	            UnityEngine.Debug.Log(arguments.ToString());
			}

            // Storing the new response object in the field is what lets LateUpdate poll it.
            // Assigning a new one drops tracking of any earlier request still in flight.
            customCodeService = sp.BuildCustomCodeService();
            customCodeService.RunJavaCode(method, arguments, callBackCustomCodeResponseUpdateDocumentByKeyValue = new CustomCodeResponseUpdateDocumentByKeyValue());
        }
    }

	/// <summary>
	/// Plays a rewarded video only when the zone reports one available; otherwise it only logs.
	/// Because ShowPrompt is fixed to false, the video is shown directly rather than through the
	/// offer dialog. The reward arrives later in OnV4VCResult.
	/// </summary>
	public void UnityAdShow()
	{
            if (AdColony.IsV4VCAvailable(zoneString))
            {
                bool ShowPrompt = false;
                bool AdViewResult = false;

                if (ShowPrompt==true)
                    AdColony.OfferV4VC(AdViewResult, zoneString);
                else
                    AdColony.ShowV4VC(AdViewResult, zoneString);
            }
            else
            {
                UnityEngine.Debug.Log("V4VC Ad Not Available");
            }
	}
	
	/// <summary>
	/// Creates sp, the service client that every server call in this class goes through. It then
	/// registers this component with TagMgr, loads the data tables, builds the banner only if none
	/// exists, and starts the Loading coroutine that picks the opening screen.
	/// </summary>
	void Start() {
		sp = new ServiceAPI (Constant.Instance.apiKey, Constant.Instance.secretKey);
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		Application.targetFrameRate = 30;
		TagMgr.MainUIMgr = this;
		
		TableMgr.LoadAll();
		if(bannerView == null) {
			bannerView = new BannerView(Constant.Instance.GOOGLE_AD_ID_AD, AdSize.SmartBanner, AdPosition.Bottom);
			AdRequest request = new AdRequest.Builder().Build();
			bannerView.LoadAd(request);
		}
		// The banner is hidden on every start. It is shown only while the exit popup is open, and
		// only for users whose userFreeAD is 0.
		bannerView.Hide();

		StartCoroutine(Loading());
	}
	
	/// <summary>
	/// Lets other code choose the screen that Loading opens on the next lobby load.
	/// </summary>
	public static void SetState(STATE s){
		state = s;
	}
	
	/// <summary>
	/// Instantiates the popup prefab under Anchor and resets its local transform, so it sits
	/// centred at unit scale whatever the prefab values are. Popup.SetPopup then configures it from
	/// the index. While WaitPopup.state is Exit, the panel depth is raised to 1000 so this popup
	/// draws above other panels.
	/// </summary>
	public GameObject CreatePopup(int popupidx) {
		GameObject pop = Instantiate(_Popup);
		pop.transform.parent = Anchor;
		pop.transform.localPosition = Vector3.zero;
		pop.transform.localRotation = Quaternion.identity;
		pop.transform.localScale = Vector3.one;
		
		if(WaitPopup.state == WaitPopup.STATE.Exit) {
			pop.GetComponent<UIPanel>().depth = 1000;
		}
		
		Popup po = pop.GetComponent<Popup>();
		po.SetPopup(popupidx);
		
		return pop;
	}
	
	/// <summary>
	/// Works like the index overload, but always uses popup index 0 and calls SetText with the
	/// given string after SetPopup.
	/// </summary>
	public GameObject CreatePopup(string str) {
		GameObject pop = Instantiate(_Popup);
		pop.transform.parent = Anchor;
		pop.transform.localPosition = Vector3.zero;
		pop.transform.localRotation = Quaternion.identity;
		pop.transform.localScale = Vector3.one;
		
		if(WaitPopup.state == WaitPopup.STATE.Exit) {
			pop.GetComponent<UIPanel>().depth = 1000;
		}
		
		Popup po = pop.GetComponent<Popup>();
		po.SetPopup(0);
		po.SetText(str);
		
		return pop;
	}
	
	/// <summary>
	/// The popup is tracked on the stack instead of being returned, so BuyResult can close the
	/// newest one without the caller keeping a reference.
	/// </summary>
	public void CreateWaitPopup(){
		GameObject pop = Instantiate(_WaitPopup);
		pop.transform.parent = Anchor;
		pop.transform.localPosition = Vector3.zero;
		pop.transform.localRotation = Quaternion.identity;
		pop.transform.localScale = Vector3.one;
		
		waitPopup.Push(pop);
	}

	/// <summary>
	/// Credits the Gold amount of the item linked to the shop_exchange entry at StoreCtl.selectidx.
	/// For example, 100 gold plus an item worth 50 gives 150. The local user is updated first. When
	/// online, the record is then sent to the server; when offline, BuyResult runs at once so the
	/// local save and the result popup still happen.
	/// </summary>
	public void GetGold() {
		int i_gold = TableMgr.item_consumable[TableMgr.shop_exchange[StoreCtl.selectidx].ItemIndex].Gold;
		
		WaitPopup.state = WaitPopup.STATE.Gold;
		Constant.Instance.UpdateUser(Constant.Instance.userBP, Constant.Instance.userM, Constant.Instance.userGold+i_gold);
        // Entries at index 2 and above also set userFreeAD to 1, which stops the banner from being
        // shown with the exit popup.
        if (2 <= StoreCtl.selectidx)
        {
            Constant.Instance.userFreeAD = 1;
        }
        
		Constant.Instance.CheckConnect();
        if (Constant.Instance.isConnect)
        {
            // 골드 Update 후 서버 전송
            String method = "UpdateDocumentByKeyValue";
            JSONClass arguments = new JSONClass();
            arguments.Add("ver", Constant.Instance.APP_VERSION);
            arguments.Add("dbName", Constant.Instance.dbName);
            arguments.Add("collection", Constant.Instance.USER_COLLECTION);
            arguments.Add("user", Constant.Instance.GetUserStr());

			if(Debug.isDebugBuild) {
	            UnityEngine.Debug.Log(arguments.ToString());
			}

            customCodeService = sp.BuildCustomCodeService();
            customCodeService.RunJavaCode(method, arguments, callBackCustomCodeResponseUpdateDocumentByKeyValue = new CustomCodeResponseUpdateDocumentByKeyValue());
        }
        else
        {
            BuyResult();
        }
	}
	
	/// <summary>
	/// Money exchange entries sit 6 places after the gold entries in shop_exchange, so selectidx 0
	/// reads entry 6. Their price is paid in gold. For example, 500 gold with a price of 300 and an
	/// item worth 20 money leaves 200 gold and adds 20 money. If gold is short, popup 6 is shown
	/// and nothing changes.
	/// </summary>
	public void GetMMoney() {
		int i_price = TableMgr.shop_exchange[StoreCtl.selectidx + 6].Price_Gold;
		int i_mmoney = TableMgr.item_consumable[TableMgr.shop_exchange[StoreCtl.selectidx + 6].ItemIndex].Mmoney;
		
		if(Constant.Instance.userGold >= i_price) {
			CreateWaitPopup();
			
			WaitPopup.state = WaitPopup.STATE.MMoney;
			Constant.Instance.UpdateUser(Constant.Instance.userBP, Constant.Instance.userM+i_mmoney, Constant.Instance.userGold-i_price);
			Constant.Instance.CheckConnect();
			
			if(Constant.Instance.isConnect) {
				// 골드 Update 후 서버 전송
				String method = "UpdateDocumentByKeyValue";
				JSONClass arguments = new JSONClass();
				arguments.Add("ver", Constant.Instance.APP_VERSION);
				arguments.Add("dbName", Constant.Instance.dbName);
				arguments.Add("collection", Constant.Instance.USER_COLLECTION);
				arguments.Add("user", Constant.Instance.GetUserStr());

				if(Debug.isDebugBuild) {
					UnityEngine.Debug.Log(arguments.ToString());
				}

		        customCodeService = sp.BuildCustomCodeService();
		        customCodeService.RunJavaCode(method, arguments, callBackCustomCodeResponseUpdateDocumentByKeyValue = new CustomCodeResponseUpdateDocumentByKeyValue());
			} else {
				BuyResult();
			}
		} else {
			CreatePopup(6);
		}
	}
	
	/// <summary>
	/// Returns at once if the fighter is already owned, which is marked by 'O' at its index in
	/// userAirplaneIdx. A fighter with a positive gold price is paid in gold; otherwise it is paid
	/// with Price_M in money. For example, Price_M 1000 with userM 1500 leaves 500 money and marks
	/// the fighter owned. If funds are short, popup 3 (gold) or popup 4 (money) is shown and
	/// nothing changes.
	/// </summary>
	public void GetAirplane() {
		int i_gold = 0;
		int i_money = 0;
		
		int i_idx = TableMgr.shop_fighter[StoreCtl.selectidx].FighterIndex;

		if(Constant.Instance.userAirplaneIdx[i_idx] == 'O') {
			return;
		}
		
		// Connectivity is checked once here, and both price branches read the resulting isConnect.
		Constant.Instance.CheckConnect();
		
		if(TableMgr.shop_fighter[StoreCtl.selectidx].Price_Gold > 0) {
			i_gold = TableMgr.shop_fighter[StoreCtl.selectidx].Price_Gold;
			
			if(Constant.Instance.userGold >= i_gold) {
				CreateWaitPopup();
				
				WaitPopup.state = WaitPopup.STATE.Airplane;
				Constant.Instance.UpdateUser(Constant.Instance.userBP, Constant.Instance.userM, Constant.Instance.userGold-i_gold);
				Constant.Instance.UdateUserAir(i_idx, true);
				
	            // 골드 Update 후 서버 전송
				if(Constant.Instance.isConnect) {
		            String method = "UpdateDocumentByKeyValue";
		            JSONClass arguments = new JSONClass();
		            arguments.Add("ver", Constant.Instance.APP_VERSION);
		            arguments.Add("dbName", Constant.Instance.dbName);
		            arguments.Add("collection", Constant.Instance.USER_COLLECTION);
		            arguments.Add("user", Constant.Instance.GetUserStr());

					if(Debug.isDebugBuild) {
			            UnityEngine.Debug.Log(arguments.ToString());
					}

		            customCodeService = sp.BuildCustomCodeService();
		            customCodeService.RunJavaCode(method, arguments, callBackCustomCodeResponseUpdateDocumentByKeyValue = new CustomCodeResponseUpdateDocumentByKeyValue());
				} else {
					BuyResult();
				}
			} else {
				CreatePopup(3);
			}
		} else {
			i_money = TableMgr.shop_fighter[StoreCtl.selectidx].Price_M;
			
			if(Constant.Instance.userM >= i_money) {
				CreateWaitPopup();
				
				WaitPopup.state = WaitPopup.STATE.Airplane;
				Constant.Instance.UpdateUser(Constant.Instance.userBP, Constant.Instance.userM-i_money, Constant.Instance.userGold);
				Constant.Instance.UdateUserAir(i_idx, true);
				
	            // 골드 Update 후 서버 전송
				if(Constant.Instance.isConnect) {
		            String method = "UpdateDocumentByKeyValue";
		            JSONClass arguments = new JSONClass();
		            arguments.Add("ver", Constant.Instance.APP_VERSION);
		            arguments.Add("dbName", Constant.Instance.dbName);
		            arguments.Add("collection", Constant.Instance.USER_COLLECTION);
		            arguments.Add("user", Constant.Instance.GetUserStr());

					if(Debug.isDebugBuild) {
			            UnityEngine.Debug.Log(arguments.ToString());
					}
					
		            customCodeService = sp.BuildCustomCodeService();
		            customCodeService.RunJavaCode(method, arguments, callBackCustomCodeResponseUpdateDocumentByKeyValue = new CustomCodeResponseUpdateDocumentByKeyValue());
				} else {
					BuyResult();
				}
			} else {
				CreatePopup(4);
			}
		}
	}	
	
	/// <summary>
	/// Store button entry point that delegates to GetAirplane.
	/// </summary>
	public void AirplaneBuy() {
        GetAirplane();
	}
	
	/// <summary>
	/// Sets the GoogleUpdate state before creating popup 18.
	/// </summary>
	public void GoPleaseUpdateNewVersion() 
	{
		WaitPopup.state = WaitPopup.STATE.GoogleUpdate;
		CreatePopup(18);
	}

    /// <summary>
    /// Shared end point of every purchase and reward. It saves local data through SaveForEncrypt,
    /// closes the newest wait popup, and shows the result that matches WaitPopup.state. Gold and
    /// money purchases both show popup 20. An airplane purchase resets the main pivot before popup
    /// 5. A free-gold reward only returns the state to None, and the None state does nothing.
    /// </summary>
    private void BuyResult()
	{
        TableMgr.SaveForEncrypt(true);
        Destroy((GameObject) waitPopup.Pop());

        switch (WaitPopup.state) {
			case WaitPopup.STATE.Gold:
				CreatePopup(20);
				break;
			case WaitPopup.STATE.MMoney:
				CreatePopup(20);
				break;
			case WaitPopup.STATE.Airplane:
				TagMgr.MainPivot.ReSet();
				CreatePopup(5);
				break;
			case WaitPopup.STATE.AddFreeGold:
				WaitPopup.state = WaitPopup.STATE.None;
				break;
			case WaitPopup.STATE.None:
				break;
		}
	}

	#region LateUpdate, call back 
	
	/// <summary>
	/// Runs once per frame after Update. It handles the back key, toggles the ad button, sets the
	/// language sprite, polls every pending server response and drives first-run user registration.
	/// Each response field is read in three cases: STATUS_SUCCESS, STATUS_WATEING (left untouched
	/// for the next frame), or any other code, which is treated as finished.
	/// </summary>
	void LateUpdate()
	{
		Constant.Instance.CheckConnect();
		
        // The ad button object is switched only when its active state differs from video
        // availability.
        if (AdColony.IsV4VCAvailable(zoneString))
        {
			if(!bannerViewObj.activeSelf) {
				bannerViewObj.SetActive(true);
			}
        }
        else
        {
			if(bannerViewObj.activeSelf) {
				bannerViewObj.SetActive(false);
			}
        }

		// When WaitPopup.state is None, the back key walks the screens in a fixed priority order
		// and goes back one level. Only the main screen, or camp choice before a camp is saved,
		// opens the exit popup. When the state is Exit, the key closes that popup instead. Any
		// other state ignores the key.
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			if (WaitPopup.state == WaitPopup.STATE.None)
			{
				bool bOnExit = false;
				
				if (campChoice.activeSelf) {
					// 국가 선택화면에서는 뒤로가기를 막는다
					if(Constant.Instance.userGroup == 0) {
						// 그러나 저장이 안되어 있을 경우에는 게임을 종료시킨다
						
						bOnExit = true;
					} else {
						CampChoice_SetActive(false);
					}
				} else if (main.activeSelf) { 
					bOnExit = true;
				} else if (mission.activeSelf && mission_ep.activeSelf) { 
					MissionEp_GoMain();
				} else if (mission.activeSelf && mission_info.activeSelf) { 
					MissionInfo_GoEp();
				} else if (custom_mission.activeSelf) {
					CustomMission_GoMissionEp();
				} else if (store_01.activeSelf) {
					Store_SetActive(false);
					Main_SetActive(true);
				} else if (store_02.activeSelf) {
					store_02.SetActive(false);
					Main_SetActive(true);
				} else if (option.activeSelf) {
					Option_GoMain();
				} else if (Profile.activeSelf && !TagMgr.Profile.InputNickName.activeSelf) {
					Profile_GoMain();
				} else if (Rank.activeSelf)
	            {
	                Rank_GoMain();
	            }
				
				// The state is set to Exit before CreatePopup, so the exit popup gets panel depth
				// 1000.
				if (bOnExit) {
                    if (Constant.Instance.userFreeAD == 0 && bannerView != null)
                    {
                        bannerView.Show();
                    }
					WaitPopup.state = WaitPopup.STATE.Exit;
					exitPopup = CreatePopup(19);
				}
			}
			else if (WaitPopup.state == WaitPopup.STATE.Exit)
			{
				// A second back press while the exit popup is open destroys it and hides the
				// banner again for userFreeAD 0 users.
				Destroy(exitPopup);
				WaitPopup.state = WaitPopup.STATE.None;
                if (Constant.Instance.userFreeAD == 0 && bannerView != null)
                {
                    bannerView.Hide();
                }
			}
		}

		// The sprite name follows userLan every frame.
		userImgSprite.spriteName = Constant.Instance.userLan;

		// coin, 
		if(callBackCustomCodeResponseUpdateDocumentByKeyValue != null) {
			if(Constant.STATUS_SUCCESS == callBackCustomCodeResponseUpdateDocumentByKeyValue.getAttErrorCode())
			{
				callBackCustomCodeResponseUpdateDocumentByKeyValue = null;
				BuyResult();
			}
			else if(Constant.STATUS_WATEING == callBackCustomCodeResponseUpdateDocumentByKeyValue.getAttErrorCode())
			{
			}
			else
			{
				callBackCustomCodeResponseUpdateDocumentByKeyValue = null;
				BuyResult();
			}
		}
		
		// 월드 랭킹
		if(callBackMyRank != null) {
		    // The rank callbacks also accept error code 0 as success. Every finished response,
		    // successful or not, adds one to the counter. AllRank sets the counter to 1, so the
		    // first finished response makes it 2 and the second makes it 3, which hides
		    // allRankLoading.
		    if(Constant.STATUS_SUCCESS == callBackMyRank.getAttErrorCode() || callBackMyRank.getAttErrorCode() == 0) 
		    {
		        callBackMyRank = null;
				
				isAllRankUpdate++;
				if(isAllRankUpdate >= 3) {
					allRankLoading.SetActive(false);
				}
		    }
		    else if(Constant.STATUS_WATEING == callBackMyRank.getAttErrorCode())
		    {
		    }
		    else
		    {
		        callBackMyRank = null;
				
				isAllRankUpdate++;
				if(isAllRankUpdate >= 3) {
					allRankLoading.SetActive(false);
				}
		    }
		}
		
		// 월드 랭킹
		if(callBackAllRank != null) {
		    if(Constant.STATUS_SUCCESS == callBackAllRank.getAttErrorCode() || callBackAllRank.getAttErrorCode() == 0) 
		    {
		        callBackAllRank = null;
				
				isAllRankUpdate++;
				if(isAllRankUpdate >= 3) {
					allRankLoading.SetActive(false);
				}
		    }
		    else if(Constant.STATUS_WATEING == callBackAllRank.getAttErrorCode())
		    {
		    }
		    else
		    {
				isAllRankUpdate++;
		        callBackAllRank = null;
				
				if(isAllRankUpdate >= 3) {
					allRankLoading.SetActive(false);
				}
		    }
		}
		
		// 국가 랭킹
		if(callBackContryMyRank != null) {
		    // The country pair uses isNationUpdate and hides nationMyRankLoading after both of its
		    // responses finish.
		    if(Constant.STATUS_SUCCESS == callBackContryMyRank.getAttErrorCode() || callBackContryMyRank.getAttErrorCode() == 0) 
		    {
		        callBackContryMyRank = null;
				
				isNationUpdate++;
				if(isNationUpdate >= 3) {
					nationMyRankLoading.SetActive(false);
				}
		    }
		    else if(Constant.STATUS_WATEING == callBackContryMyRank.getAttErrorCode())
		    {
		    }
		    else
		    {
		        callBackContryMyRank = null;
				
				isNationUpdate++;
				if(isNationUpdate >= 3) {
					nationMyRankLoading.SetActive(false);
				}
		    }
		}
		
		if(callBackContryRank != null) {
		    if(Constant.STATUS_SUCCESS == callBackContryRank.getAttErrorCode() || callBackContryRank.getAttErrorCode() == 0) 
		    {
		        callBackContryRank = null;
				
				isNationUpdate++;
				if(isNationUpdate >= 3) {
					nationMyRankLoading.SetActive(false);
				}
		    }
		    else if(Constant.STATUS_WATEING == callBackContryRank.getAttErrorCode())
		    {
		    }
		    else
		    {
		    	isNationUpdate++;
		    	
				if(isNationUpdate >= 3) {
					nationMyRankLoading.SetActive(false);
				}
		        callBackContryRank = null;
		    }
		}
		
		// The nation pair logs its code and result in debug builds, then counts on
		// isNationRankUpdate toward hiding nationRankLoading.
		if(callBackNationMyRank != null) {
			if(Debug.isDebugBuild) {
				UnityEngine.Debug.Log(callBackNationMyRank.getAttErrorCode());
				UnityEngine.Debug.Log(callBackNationMyRank.getResult());
			}
			
		    if(Constant.STATUS_SUCCESS == callBackNationMyRank.getAttErrorCode() || callBackNationMyRank.getAttErrorCode() == 0) 
		    {
		        callBackNationMyRank = null;
				
				isNationRankUpdate++;
				if(isNationRankUpdate >= 3) {
					nationRankLoading.SetActive(false);
				}
		    }
		    else if(Constant.STATUS_WATEING == callBackNationMyRank.getAttErrorCode())
		    {
		    }
		    else
		    {
		        callBackNationMyRank = null;
				
				isNationRankUpdate++;
				if(isNationRankUpdate >= 3) {
					nationRankLoading.SetActive(false);
				}
		    }
		}
			
		if(callBackNationRank != null) {
				if(Debug.isDebugBuild) {
					UnityEngine.Debug.Log(callBackNationRank.getAttErrorCode());
					UnityEngine.Debug.Log(callBackNationRank.getResult());
				}
				
		    if(Constant.STATUS_SUCCESS == callBackNationRank.getAttErrorCode() || callBackNationRank.getAttErrorCode() == 0) 
		    {
		        callBackNationRank = null;
				
				isNationRankUpdate++;
				if(isNationRankUpdate >= 3) {
					nationRankLoading.SetActive(false);
				}
		    }
		    else if(Constant.STATUS_WATEING == callBackNationRank.getAttErrorCode())
		    {
		    }
		    else
		    {
				isNationRankUpdate++;
				
				if(isNationRankUpdate >= 3) {
					nationRankLoading.SetActive(false);
				}
		        callBackNationRank = null;
		    }
		}
		
		// DB가 없을 경우에는 생성한다
		if(Constant.Instance.CreateDB == 0) {
			Constant.Instance.CheckConnect();
			
			if(Constant.Instance.isConnect) {
				
				if(Debug.isDebugBuild) {
					// Debug builds use the device identifier as the user name, so each test device
					// gets its own record.
					Constant.Instance.userName = SystemInfo.deviceUniqueIdentifier;
				}
				
				if(!createError) {
					// A new lookup starts only when no step is in flight, so only one request of
					// the chain is pending at a time.
					if(callBackCreate == null && callBackInsertCreate == null && callBackFindDocumentByKeyValue == null) {
						storageService = sp.BuildStorageService(); 
						storageService.FindDocumentByKeyValue(Constant.Instance.dbName, Constant.Instance.USER_COLLECTION, Constant.Instance.userNameKey, Constant.Instance.userName, callBackFindDocumentByKeyValue = new StorageResponseFindDocumentKeyValue());
					}
					
				    if(callBackCreate != null) {
																									Debug.Log(callBackCreate.getAttErrorCode());
				        // Both outcomes of account creation lead to the same document insert.
				        if(Constant.STATUS_SUCCESS == callBackCreate.getAttErrorCode()) 
				        {
				            callBackCreate = null;
							storageService = sp.BuildStorageService(); 
							storageService.InsertJSONDocument(Constant.Instance.dbName, Constant.Instance.USER_COLLECTION, Constant.Instance.GetUserStr(), callBackInsertCreate = new StorageResponseInsert());
				        }
				        else if(Constant.STATUS_WATEING == callBackCreate.getAttErrorCode())
				        {
				        }
				        else
				        {
				            callBackCreate = null;
							storageService = sp.BuildStorageService(); 
							storageService.InsertJSONDocument(Constant.Instance.dbName, Constant.Instance.USER_COLLECTION, Constant.Instance.GetUserStr(), callBackInsertCreate = new StorageResponseInsert());
				        }
				    }
					
				    if(callBackFindDocumentByKeyValue != null) {
																									Debug.Log(callBackFindDocumentByKeyValue.getAttErrorCode());
				        if(Constant.STATUS_SUCCESS == callBackFindDocumentByKeyValue.getAttErrorCode()) 
				        {
				            callBackFindDocumentByKeyValue = null;
							// Setting CreateDB to 1 stops this block from running on later frames.
							Constant.Instance.CreateDB = 1;
							
							// 바로 세이브 필요가 없을 수도 있지만, 기존 유저에 대한 처리를 위하여 별도 코드를 작성하지 않는다
							TableMgr.SaveForEncrypt(true);
				        }
				        else if(Constant.STATUS_WATEING == callBackFindDocumentByKeyValue.getAttErrorCode())
				        {
				        }
				        else
				        {
				            callBackFindDocumentByKeyValue = null;
				            userService = sp.BuildUserService(); 
							userService.CreateUser(Constant.Instance.userName, Constant.Instance.password, Constant.Instance.userName + Constant.Instance.emailId, callBackCreate = new UserResponseCreate()); 
				        }
				    }
				    
				    if(callBackInsertCreate != null) {
																									Debug.Log(callBackInsertCreate.getAttErrorCode());
				        if(Constant.STATUS_SUCCESS == callBackInsertCreate.getAttErrorCode()) 
				        {
				            callBackInsertCreate = null;
							Constant.Instance.CreateDB = 1;
							
							// 바로 세이브 필요가 없을 수도 있지만, 기존 유저에 대한 처리를 위하여 별도 코드를 작성하지 않는다
							TableMgr.SaveForEncrypt(true);
				        }
				        else if(Constant.STATUS_WATEING == callBackInsertCreate.getAttErrorCode())
				        {
				        }
				        else
				        {
				        	// The error flag blocks all further steps, because the lookup guard
				        	// checks it first.
				        	createError = true;
				        }
				    }
				}
			}
		}
	}
	
	#endregion
	
	#region UI Button Func
	
	/// <summary>
	/// Destroys the banner and chooses the tutorial scene by camp: group 1 or group 2. Any other
	/// group leaves LoadingMgr.sceneName unchanged before the loading scene opens.
	/// </summary>
	public void Statr_GameScene_Tutorial()
	{
        isTutorial = true;

        if (bannerView != null)
        {
            bannerView.Destroy();
            bannerView = null;
        }

		if (Constant.Instance.userGroup == 1)
		{
			// RED STAR
			LoadingMgr.sceneName = LoadingMgr.SCENE_C_TUTORIAL;
			
		}
		else if (Constant.Instance.userGroup == 2)
		{
			// BLUE EAGLE
			LoadingMgr.sceneName = LoadingMgr.SCENE_A_TUTORIAL;
			
		}
		Application.LoadLevel("LoadingUIScene");
	}
	
	/// <summary>
	/// Acts only after GoShare has set the Share state. It builds an Android ACTION_SEND intent
	/// carrying the game title and store link as text/plain, and starts it from Unity's current
	/// activity. The calls go through AndroidJavaClass, so they work only on Android.
	/// </summary>
	public void Share() {
		if(WaitPopup.state == WaitPopup.STATE.Share) {
			string text = "Air Battle: World War\n" + Constant.Instance.playGoogleURL;

			AndroidJavaClass intentClass = new AndroidJavaClass ("android.content.Intent");    
			AndroidJavaObject intentObject = new AndroidJavaObject ("android.content.Intent");  
			intentObject.Call<AndroidJavaObject> ("setAction", intentClass.GetStatic<string> ("ACTION_SEND"));  
			intentObject.Call<AndroidJavaObject> ("putExtra", intentClass.GetStatic<string> ("EXTRA_TEXT"), text);   
			intentObject.Call<AndroidJavaObject> ("setType", "text/plain");   
			AndroidJavaClass unity = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");  
			AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");  
			currentActivity.Call("startActivity", intentObject);
		}
    }

    /// <summary>
    /// Skips creating popup 24 when the share state is already set, so repeated taps don't stack
    /// share popups.
    /// </summary>
    public void GoShare()
    {
		if(WaitPopup.state != WaitPopup.STATE.Share) {
			WaitPopup.state = WaitPopup.STATE.Share;
			CreatePopup(24);
		}
    }
	
	/// <summary>
	/// Passes UI text 102 to the Android plugin call.
	/// </summary>
	public void GoFacebook(){

        TagMgr.pushAndroid.CallAndroidAPIFacebookOpen(TableMgr.Text_UIGetText(102));

    }
	
    public void GoGoogle()
    {
        
    }

	
	/// <summary>
	/// Coroutine run from Start. It destroys any leftover LoadingMgr and waits for the end of the
	/// frame before showing screens. In debug builds, a missing AirplaneMgr sends the game back
	/// through the loading scene with the menu scene. The purchase listener is instantiated only if
	/// none is registered.
	/// </summary>
	IEnumerator Loading()
	{
		if(TagMgr.LoadingMgr != null) {
			DestroyObject(TagMgr.LoadingMgr.gameObject);
			TagMgr.LoadingMgr = null;
			
			yield return new WaitForEndOfFrame();
		}

		if (Debug.isDebugBuild)
		{
			if (TagMgr.AirplaneMgr == null)
			{
				LoadingMgr.sceneName = LoadingMgr.SCENE_MENU;
				Application.LoadLevel("LoadingUIScene");
			}
		}
		
		if(TagMgr.MyGoogleIABEventListener == null) {
			Instantiate(GoogleIABEventListener);
		}

		// A value of 1 shows the camp notice over the main screen. Choice_Camp_Pop_OK and
		// CampChoice_SetActive set it to 2 and save, so the notice is not shown again.
		if(TableMgr.choice_camp_pop == 1) { // 2014년 5월 21일 1.2.0 업데이트 시점, 팝업 보여주기
			Main_SetActive(true);
			choice_camp_pop.SetActive(true);
		} else {
			// 1 : mission info
			// 2 : mission ep
			switch (state)
			{
				case STATE.Main:
					Main_SetActive(true);
					break;
				case STATE.MissionInfo:
					MissionEp_SetActive(false);
					
					MissionInfo_SetActive(true);
					
					Main_SetActive(false);
					break;
				case STATE.MissionEp:
					Main_SetActive(false);
					MissionInfo_SetActive(false);
					MissionEp_SetActive(true);
					CustomMission_SetActive(false);
					Store_SetActive(false);
					break;
				case STATE.Custom:
					CustomMission_SetActive(true);
					Main_SetActive(false);
					break;
			}
		}
		
		if(TagMgr.SoundMgr != null) {
			TagMgr.SoundMgr.PlaySoundBGMLoby();
		}

        // In release builds, a user with no camp (group 0) is taken to camp choice after the
        // opening screen is shown.
        if (!Debug.isDebugBuild && Constant.Instance.userGroup == 0)
        {
            CampChoice_SetActive(true);
        }
	}
	
	#endregion
	
	#region SetActive
	
	/// <summary>
	/// Hides every lobby screen. Coin_SetActive, Cash_SetActive and Option_SetActive call AllOff
	/// only when passed true, so passing false here does not recurse.
	/// </summary>
	public void AllOff()
	{
		Main_SetActive(false);
		if(TagMgr.MissionInfoCtl != null) {
			MissionInfo_SetActive(false);
		}
		MissionEp_SetActive(false);
		mission.SetActive(false);
		CustomMission_SetActive(false);
		Store_SetActive(false);
		Coin_SetActive(false);
		Cash_SetActive(false);
		Option_SetActive(false);
        Profile_SetActive(false);
        Rank_SetActive(false);
		CampChoice_SetActive(false);
	}
	
	/// <summary>
	/// Shows or hides the panel, pivot and background together. On show, it sets the lobby cloud
	/// colour and shows the update notice when a newer version is flagged.
	/// </summary>
	public void Main_SetActive(bool b)
	{
		main.SetActive(b);
		mainpivot.SetActive(b);
		w1_b_lobbybackground.SetActive(b);
		if(b) {
			TagMgr.MSCloudCtl.SetCloudColor(true);
			
			if(Constant.Instance.isNewVersion) {
				PleaseUpdateNewVersion.SetActive(true);
			}
		}
	}
	
	/// <summary>
	/// MissionInfo and MissionEp both write the shared mission parent. When switching between them,
	/// hide the old one before showing the new one, or the parent ends up inactive.
	/// </summary>
	public void MissionInfo_SetActive(bool b)
	{
		mission.SetActive(b);
		mission_info.SetActive(b);
	}
	
	public void MissionEp_SetActive(bool b)
	{
		mission.SetActive(b);
		mission_ep.SetActive(b);
	}
	
	public void CustomMission_SetActive(bool b)
	{
		custom_mission.SetActive(b);
	}
	
	/// <summary>
	/// On show, it sets the store cloud colour.
	/// </summary>
	public void Store_SetActive(bool b)
	{
		w1_b_shopbackground.SetActive(b);
		storepivot.SetActive(b);
		store_01.SetActive(b);
		if(b) {
			TagMgr.MSCloudCtl.SetCloudColor(false);
		}
	}
	
	/// <summary>
	/// Coin and Cash both drive store_02. Main_GoCoin and Main_GoCash choose which grid is visible
	/// inside it.
	/// </summary>
	public void Coin_SetActive(bool b)
	{
		if (b == true)
			AllOff();
		store_02.SetActive(b);
	}
	
	public void Cash_SetActive(bool b)
	{
		if (b == true)
			AllOff();
		store_02.SetActive(b);
	}
	
	public void Option_SetActive(bool b)
	{
		if (b == true)
			AllOff();
		option.SetActive(b);
	}

    public void Profile_SetActive(bool b)
    {
        Profile.SetActive(b);
    }

    public void Rank_SetActive(bool b)
    {
        Rank.SetActive(b);
    }
	
	/// <summary>
	/// Sets choice_camp_pop to 2 and saves it to prefs before closing the notice, so Loading stops
	/// showing it.
	/// </summary>
	public void Choice_Camp_Pop_OK() {
		TableMgr.choice_camp_pop = 2;
		TableMgr.SaveForPrefs();

		choice_camp_pop.SetActive(false);
	}
	
	/// <summary>
	/// Tells CampChoice whether this is a first selection (group 0). Opening the screen also closes
	/// the camp notice and marks it as seen.
	/// </summary>
	public void CampChoice_SetActive(bool b)
	{
		campChoice.SetActive(b);
		
		if(TagMgr.CampChoice != null) {
			if(Constant.Instance.userGroup == 0) {
				TagMgr.CampChoice.SetCmapChoice(true);
			} else {
				TagMgr.CampChoice.SetCmapChoice(false);
			}
		}
		
		if(b && choice_camp_pop.activeSelf) {
			TableMgr.choice_camp_pop = 2;
			TableMgr.SaveForPrefs();

			choice_camp_pop.SetActive(false);
		}
	}
	
	#endregion
	
	#region Button Func : Main
	
	public void Main_GoMissionEp( )
	{
		Main_SetActive(false);
		MissionEp_SetActive(true);
	}
	
	public void Main_GoStore( )
	{
		Main_SetActive(false);
		Store_SetActive(true);
	}
	
	/// <summary>
	/// The coin view shows UIGrid_M and hides UIGrid_G.
	/// </summary>
	public void Main_GoCoin()
	{
		Main_SetActive(false);
		Coin_SetActive(true);
		UIGrid_G.SetActive(false);
		UIGrid_M.SetActive(true);
	}
	
	/// <summary>
	/// The cash view shows UIGrid_G and hides UIGrid_M.
	/// </summary>
	public void Main_GoCash()
	{
		Main_SetActive(false);
		Cash_SetActive(true);
		UIGrid_G.SetActive(true);
		UIGrid_M.SetActive(false);
	}
	
	public void Main_GoOption()
	{
		Main_SetActive(false);
		Option_SetActive(true);
	}
	
    public void Main_GoProfile()
	{
		Main_SetActive(false);
		Profile_SetActive(true);
	}
	
    public void Main_GoCallHome()
	{
		if (Debug.isDebugBuild) {
			Debug.Log("Main_GoCallHome");
		}
		
		TagMgr.pushAndroid.CallAndroidAPIShopDeveloperSiteGoogle();
	}
	
	public void Main_GoCallMarket()
	{
		TagMgr.pushAndroid.CallAndroidAPIMarketVelrovo();
	}
	
	public void Main_GoCampChoice()
	{
		CampChoice_SetActive(true);
	}
	
	/// <summary>
	/// Turns the main pivot one step left; Main_Right turns it one step right.
	/// </summary>
	public void Main_Left() {
		TagMgr.MainPivot.SetLeft();
	}
	
	public void Main_Right() {
		TagMgr.MainPivot.SetRight();
	}
	#endregion

	#region Button Func : MissionEp
	public void MissionEp_GoMain()
	{
		MissionEp_SetActive(false);
		Main_SetActive(true);
	}
	
	/// <summary>
	/// Records MissionInfo in state so a later lobby load reopens this screen.
	/// </summary>
	public void MissionEp_GoMissionInfo()
	{
		state = STATE.MissionInfo;
		MissionEp_SetActive(false);
		MissionInfo_SetActive(true);
	}
	
	/// <summary>
	/// CustomCtl.Init runs after the panel is active.
	/// </summary>
	public void MissionEp_GoCustomMission()
	{
		state = STATE.Custom;
		MissionEp_SetActive(false);
		CustomMission_SetActive(true);
		TagMgr.CustomCtl.Init();
	}
	#endregion
	
	#region Button Func : MissionInfo
	public void MissionInfo_GoEp()
	{
		MissionInfo_SetActive(false);
		MissionEp_SetActive(true);
	}
	
	/// <summary>
	/// Starts the game only when missionIdx at the selected entry is above -1; otherwise it does
	/// nothing. The banner is destroyed and the custom-mission flag cleared before the loading
	/// scene opens.
	/// </summary>
	public void MissionInfo_StartMission()
	{
		if (EpisodeCtl.missionIdx[MissionInfoCtl.mSelectIdx] > -1)
		{
            if (bannerView != null)
            {
                bannerView.Destroy();
                bannerView = null;
            }

			CustomOnClick.isCustomMission = false;
			LoadingMgr.sceneName = LoadingMgr.SCENE_GAME;
			Application.LoadLevel("LoadingUIScene");
		}
	}
	#endregion
	
	#region Custom Mission
	
	public void CustomMission_GoMissionEp()
	{
		CustomMission_SetActive(false);
		MissionEp_SetActive(true);
	}
	
	#endregion
	
	#region Button Func : Store
	public void Store_GoMain()
	{
		Store_SetActive(false);
		Main_SetActive(true);
	}
	
	/// <summary>
	/// Both setters are turned off because coin and cash share store_02.
	/// </summary>
	public void Coin_GoMain()
	{
		Coin_SetActive(false);
		Cash_SetActive(false);
		Main_SetActive(true);
	}
	
	public void Cash_GoMain()
	{
		Cash_SetActive(false);
		Coin_SetActive(false);
		Main_SetActive(true);
	}
	#endregion
	
	#region Button Func : Option
	
	/// <summary>
	/// Saves prefs before leaving options, so changed settings persist.
	/// </summary>
	public void Option_GoMain()
	{
		TableMgr.SaveForPrefs();
		Option_SetActive(false);
		Main_SetActive(true);
	}
    #endregion
	
    #region Button Func : Profile
    public void Profile_GoMain()
	{
		Profile_SetActive(false);
		Main_SetActive(true);
	}

    #endregion

    #region Button Func : Rank

    /// <summary>
    /// Hides all three ranking tabs before leaving, so the next visit starts with a clean state.
    /// </summary>
    public void Rank_GoMain()
	{
		allRank.SetActive(false);
		nationRank.SetActive(false);
		nationMyRank.SetActive(false);
		
        Rank_SetActive(false);
        Main_SetActive(true);
    }
    /// <summary>
    /// Switches to the world tab and requests data when online, or shows popup 23 when offline.
    /// AllRank sends its requests only once.
    /// </summary>
    public void Rank_GoAllRank()
    {
		allRank.SetActive(true);
		nationRank.SetActive(false);
		nationMyRank.SetActive(false);
		
		Constant.Instance.CheckConnect();
		if(Constant.Instance.isConnect) {
			AllRank();
		} else {
			CreatePopup(23);
		}
    }
	
	/// <summary>
	/// Sends two requests: the ranking document named by rankName from the rank collection, and the
	/// user's position on the rankName scoreboard. Both are tracked by isAllRankUpdate.
	/// </summary>
	void AllRank()
	{
		if(isAllRankUpdate == 0) {
			isAllRankUpdate = 1;
			
			storageService = sp.BuildStorageService(); 
			storageService.FindDocumentByKeyValue(Constant.Instance.dbName, Constant.Instance.RANK_COLLECTION, Constant.Instance.rankName, 
				Constant.Instance.rankName, callBackAllRank = new StorageResponseRankAll());
			
			scoreBoardService = sp.BuildScoreBoardService();
			scoreBoardService.GetUserRanking(Constant.Instance.rankName, Constant.Instance.userName, callBackMyRank = new ScoreBoardResponseMyRank());
		}
	}
	
	/// <summary>
	/// Works only from the main screen, and opens the ranking screen on the world tab.
	/// </summary>
	public void Main_GoRank()
	{
		if(main.activeSelf)
		{
			Main_SetActive(false);
			Rank_SetActive(true);
			
			allRank.SetActive(true);
			nationRank.SetActive(false);
			nationMyRank.SetActive(false);
			
			Constant.Instance.CheckConnect();
			
			if(Constant.Instance.isConnect) {
				AllRank();
			} else {
				CreatePopup(23);
			}
		}
	}
	
	/// <summary>
	/// Fetches the nation ranking document and this language's entry on the same scoreboard. The
	/// entry is keyed by userLan, not by the user name.
	/// </summary>
	void NationRank()
	{
		if(isNationRankUpdate == 0) {
			isNationRankUpdate = 1;
			
			storageService = sp.BuildStorageService(); 
			storageService.FindDocumentByKeyValue(Constant.Instance.dbName, Constant.Instance.RANK_COLLECTION, "ww1-nation-rank", 
				"ww1-nation-rank", callBackNationRank = new StorageResponseNationRank()); 
			
			scoreBoardService = sp.BuildScoreBoardService();
			scoreBoardService.GetUserRanking("ww1-nation-rank", Constant.Instance.userLan, callBackNationMyRank = new ScoreBoardResponseNationMyRank());
		}
	}
	
    /// <summary>
    /// Switches to the nation tab and requests data when online, or shows popup 23 when offline.
    /// </summary>
    public void Rank_GoNationRank()
    {
		allRank.SetActive(false);
		nationRank.SetActive(true);
		nationMyRank.SetActive(false);
		
		Constant.Instance.CheckConnect();
		
		if(Constant.Instance.isConnect) {
			NationRank();
		} else {
			CreatePopup(23);
		}
    }
	
	/// <summary>
	/// Uses a scoreboard named after userLan, and looks up this user's name within it.
	/// </summary>
	void NationMyRank()
	{
		if(isNationUpdate == 0) {
			isNationUpdate = 1;
			
			storageService = sp.BuildStorageService(); 
			storageService.FindDocumentByKeyValue(Constant.Instance.dbName, Constant.Instance.RANK_COLLECTION, Constant.Instance.userLan, 
				Constant.Instance.userLan, callBackContryRank = new StorageResponseContryRank()); 
			
			scoreBoardService = sp.BuildScoreBoardService();
			scoreBoardService.GetUserRanking(Constant.Instance.userLan, Constant.Instance.userName, callBackContryMyRank = new ScoreBoardResponseContryMyRank());
		}
	}
	
    /// <summary>
    /// Switches to the country tab and requests data when online, or shows popup 23 when offline.
    /// </summary>
    public void Rank_GoNationMyRank()
    {
    	allRank.SetActive(false);
		nationRank.SetActive(false);
		nationMyRank.SetActive(true);
		
		Constant.Instance.CheckConnect();
		
		if(Constant.Instance.isConnect) {
			NationMyRank();
		} else {
			CreatePopup(23);
		}
    }

    #endregion
}
