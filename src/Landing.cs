/*
 * Shows the end-of-mission result screen and saves its rewards. SetLanding computes star, money
 * and gold changes from the mission table and this run's drop and kill totals, clamps the user
 * totals at zero, and, when online, starts an asynchronous document update whose response object
 * is kept in callBackInsert. LateUpdate polls that response each frame. Success saves the result,
 * checks achievements and fires a rank-update server call once; failure or being offline saves the
 * result anyway. Either way the lobby, restart and mission-select buttons then appear, and an ad
 * is offered once, a short delay after the result is set.
 */
using UnityEngine;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.storage;
using com.shephertz.app42.paas.sdk.csharp.customcode;
using AssemblyCSharp;

using SimpleJSON;

public class Landing : MonoBehaviour
{
	[System.NonSerialized]
	public static bool isComplete = true;

	public UILabel mission;
	public UILabel destory;
	public UILabel item;
	public UILabel weapon;
	public UILabel missionName;
	public UILabel star;
	public UILabel M;
	public UILabel G;

	public UISprite missionFont1;
	public UISprite missionFont2;
	
	public GameObject lobby;
	public GameObject restart;
	public GameObject selectMission;
	
	public UILabel missionLable; //tag : UI_Landing_Mission
	public UILabel destoryLable; //tag : UI_Landing_Destroy
	public UILabel itemLable; //tag : UI_Landing_Item
	public UILabel weaponLable; //tag : UI_Landing_Weapon
	public UILabel lobbyLable; //tag : UI_MK_Lobby
	public UILabel restartLable; //tag : UI_MK_RESTART
	public UILabel selectMissionLabel;
	

    /// <summary>
    /// isAd makes the ad check run once; isResult marks that SetLanding has already applied
    /// rewards, so a second call only redraws the labels.
    /// </summary>
    private bool isAd = false;
    private bool isResult = false;
    /// <summary>
    /// Total money change, shown in the M label and added to the user's money.
    /// </summary>
    private int MM;

    /// <summary>
    /// Starts as a 0.3 second delay; SetLanding adds the current real time to it, turning it into
    /// the moment the ad check may run.
    /// </summary>
    private float time = 0.3f;

    // App42 API
    private ServiceAPI sp;
    private StorageService storageService;
	private StorageResponseInsert callBackInsert;
	private CustomCodeResponse callBackCustom;

	private CustomCodeService customCodeService;
    
    /// <summary>
    /// Builds the App42 client and hides the three buttons so none can be pressed before the save
    /// result is known.
    /// </summary>
    void Start() 
    {
        sp = new ServiceAPI(Constant.Instance.apiKey, Constant.Instance.secretKey);

		TagMgr.Landing = this;

		lobby.SetActive(false);
		restart.SetActive(false);
		selectMission.SetActive(false);
    }
    
    // Update is called once per frame
    void LateUpdate()
    {
        Constant.Instance.CheckConnect();
		missionLable.text = TableMgr.Text_UIGetText((int)Define.U_Mission);
		destoryLable.text = TableMgr.Text_UIGetText((int)Define.U_Destroy);
		itemLable.text = TableMgr.Text_UIGetText((int)Define.U_Item);
		weaponLable.text = TableMgr.Text_UIGetText((int)Define.U_Weapon);
		lobbyLable.text = TableMgr.Text_UIGetText((int)Define.U_MK_Lobby);
		restartLable.text = TableMgr.Text_UIGetText((int)Define.U_MK_RESTART);
		selectMissionLabel.text = TableMgr.Text_UIGetText((int)Define.U_MissionSelect);

        // The insert response is polled only while online; it stays null until SetLanding sends an
        // update.
        if (Constant.Instance.isConnect)
        {
			if (callBackInsert != null)
			{
				if (Constant.STATUS_SUCCESS == callBackInsert.getAttErrorCode()) // 성공
				{
					TableMgr.SaveCheckResult(isComplete);
					GooglePlayCtl.CheckGoogleAchievement();

					// callBackCustom is assigned in the same statement as the RunJavaCode call, so
					// the rank update goes out at most once per result screen.
					if(callBackCustom == null)
					{
						string codeName = "RankUpdate";
						JSONClass JsonElem = new JSONClass();
						JsonElem.Add("rankName", Constant.Instance.rankName);
						JsonElem.Add("userName", Constant.Instance.userName);
						JsonElem.Add("score", Constant.Instance.userBP);
						JsonElem.Add("rankNameNation", "ww1-nation-rank");
						JsonElem.Add("userNameNation", Constant.Instance.userLan);
						
						customCodeService = sp.BuildCustomCodeService();
						customCodeService.RunJavaCode(codeName, JsonElem, callBackCustom = new CustomCodeResponse());

						// Clearing the response stops the success branch from running again on
						// later frames.
						callBackInsert = null;

						lobby.SetActive(true);
						restart.SetActive(true);
						selectMission.SetActive(true);
					}
				}
				else if (Constant.STATUS_WATEING == callBackInsert.getAttErrorCode()) // 대기
				{
				}
				else // 실패
				{
					// On a failed save the result is still recorded and the buttons shown, so the
					// player can leave the screen.
					TableMgr.SaveCheckResult(isComplete);

					lobby.SetActive(true);
					restart.SetActive(true);
					selectMission.SetActive(true);
				}
			}
        }
		else if(!lobby.activeSelf)
		{
			// Offline path, guarded by !lobby.activeSelf so the result is saved and the buttons
			// turned on only once.
			TableMgr.SaveCheckResult(isComplete);
			
			lobby.SetActive(true);
			restart.SetActive(true);
			selectMission.SetActive(true);
		}

		// Waits until SetLanding has run and its deadline has passed; isAd is set even when no ad
		// shows, so the check runs once.
		if(isResult && !isAd && time <= Time.realtimeSinceStartup)
		{
            if(Constant.Instance.userFreeAD == 0 && !MainUIMgr.isTutorial && !TableMgr.isSkipMissionAD())
            {
                TagMgr.GameUIMgr.GoogleAdShowResult();
            }
			
			isAd = true;
		}

        if(Input.GetKeyUp(KeyCode.Escape))
        {
			// Escape opens the main menu only once the buttons are visible, that is after the save
			// has finished, failed or been skipped offline.
			if(lobby.activeSelf)
			{
                TagMgr.GameUIMgr.Pause_MainMenu();
            }
        }
    }
    
    public void SetLanding()
    {
		Constant.Instance.CheckConnect();
        
        // *** Result Status ***
        int mission_Idx = EpisodeCtl.CurrentMissionIdx();
		int S = TableMgr.mission[mission_Idx].ClearRewardStar1 + TagMgr.DropItemMgr.BP;
		int M = TableMgr.mission[mission_Idx].ClearRewardM1; 
		int G = TableMgr.mission[mission_Idx].ClearRewardG1 + TagMgr.DropItemMgr.gold;
		// W is the negated aircraft cost, so it lowers the money total.
		int W = -TagMgr.AirplaneCtl.GetCost();
		int Destory = TagMgr.NPCMgr.DScore;
		int Item = TagMgr.DropItemMgr.Mmoney;
        
        // A failed mission shows the second banner sprite, replaces the star gain with the table's
        // penalty and zeroes money and gold.
        if(isComplete == false)
        {               
            missionFont1.enabled = false;
            missionFont2.enabled = true;
            
            S = -TableMgr.mission[mission_Idx].FailPenaltyStar1;
            M = 0;
            G = 0;
        }
        
		// The tutorial discards all computed values and pays 1 star and 1000 money.
		if(MainUIMgr.isTutorial)
		{
			W = 0;
			Item = 0;
			Destory = 0;
			
			G = 0;
			M = 0;
			S = 0;
			
			S = 1;
			M = 1000;
		}
        
        // The "#,###" format turns 0 into an empty string, so zero is printed with plain ToString;
        // 12345 shows as 12,345 and -1500 as -1,500.
        if(M!=0)
            mission.text = M.ToString("#,###");
        else
            mission.text = M.ToString();
        
        if(Destory!=0)
            destory.text = Destory.ToString("#,###");
        else
            destory.text = Destory.ToString();
        
        if(Item!=0)
            item.text = Item.ToString("#,###");
        else
            item.text = Item.ToString();
        
        if(W!=0)
            weapon.text = W.ToString("#,###");
        else
            weapon.text = W.ToString();
        
        if(S!=0)
            star.text = S.ToString("#,###");
        else
            star.text = S.ToString();
        
        // Example: M 500, destroy 300, item 200 and W -400 give MM 600.
        MM = M + Destory + Item + W;
        if(MM!=0)
            this.M.text = MM.ToString("#,###");
        else
            this.M.text = MM.ToString();
        
        if(G!=0)
            this.G.text = G.ToString("#,###");
        else
            this.G.text = G.ToString();
        
        if(Debug.isDebugBuild)
        {
            Debug.Log("S: " + S);
            Debug.Log("M: " + M);
            Debug.Log("G: " + G);
            Debug.Log("W: " + W);
        }
        
        if(!isResult)
        {
			// Stops gun and booster state and their sounds before the rewards are applied.
			TagMgr.AirplaneCtl.isGun = false;
			TagMgr.AirplaneCtl.isBoosterUp = false;
			TagMgr.SoundMgr.StopSoundBoosterUp();
			TagMgr.SoundMgr.StopSoundGun();
			
            if(sp == null)
                sp = new ServiceAPI(Constant.Instance.apiKey, Constant.Instance.secretKey);
            
            // Each new total is floored at zero: BP 10 with S -15 stores 0, not -5.
            int bp = Constant.Instance.userBP + S < 0 ? 0 : Constant.Instance.userBP + S;
            int m = Constant.Instance.userM + MM < 0 ? 0 : Constant.Instance.userM + MM;
            int gold = Constant.Instance.userGold + G < 0 ? 0 : Constant.Instance.userGold + G;
            
            Constant.Instance.UpdateUser(bp, m, gold);
            
            storageService = sp.BuildStorageService();
            // Offline, no storage request is sent and callBackInsert stays null, so LateUpdate's
            // offline branch shows the buttons.
            if (Constant.Instance.isConnect) 
            {
                storageService.UpdateDocumentByKeyValue(Constant.Instance.dbName,
                                                        Constant.Instance.USER_COLLECTION,
                                                        Constant.Instance.userNameKey,
                                                        Constant.Instance.userName,
                                                        Constant.Instance.GetUserStr(),
                                                        callBackInsert = new StorageResponseInsert());
                
            }
            
            // time, 0.3 at first, becomes the current real time plus 0.3 seconds.
            time += Time.realtimeSinceStartup;
            isResult = true;
        }
    }
}
