/*
 * Holds one lazily built instance of game-wide settings and the player's profile. The profile is
 * kept both as plain fields and as a JSON object. UserInit builds the JSON from the fields, and
 * SetUserStr does the reverse, parsing a JSON string back into the fields and flagging any missing
 * key. The paired UserSet methods write a field and its JSON key together. UpdateUser,
 * UpdateUserNick and UdateUserAir touch only the fields, so their changes reach the JSON only when
 * GetUser or GetUserStr rebuilds it.
 */
using UnityEngine;
using SimpleJSON;

namespace AssemblyCSharp
{
public class Constant
{
	private static Constant instance;
	
	private Constant()
	{
	}
	
	/// <summary>
	/// The first read builds the instance and runs UserInit, so userDataMgr is already set before
	/// any UserSet method reached through Instance writes to it.
	/// </summary>
	public static Constant Instance
	{
		get
		{
			if(instance == null)
			{
				instance = new Constant();	
				instance.UserInit();
			}
			return instance;
		}
	}

	public static int STATUS_SUCCESS = 200;
	public static int STATUS_WATEING = 201;
	
	JSONObject userDataMgr;
	
	/// <summary>
	/// Set by SetUserStr when a loaded profile lacks any of the eleven keys it reads; nothing in
	/// this class sets it back to false.
	/// </summary>
	public bool isUserDataUpdate = false;
	
	
	public bool IsAccountLocked = false;
	public bool isNewVersion = false;
	public int APP_VERSION = 10;
	public string APP_VERSION_KEY = "APP_VER";
	public string playGoogleURL = "https://play.google.com/store/apps/details?id=com.velrovo.fenvalin";
	
	public string playGoogleURLKey = "URL";
	
	public byte CreateDB = 0;
		
	public string GOOGLE_AD_ID_AD = "<ad-unit-id-ad>"; //어드메리드
	public string GOOGLE_AD_ID_RESULT = "<ad-unit-id-result>"; //결과팝업
	public string unityAD = "<unity-ads-game-id>";

	public string apiKey = "<api-key>";
	public string secretKey = "<secret-key>";
	public string googleProjectNo = "<google-project-number>";


	public string googleADKey = "GoogleAD";
	public string googleADResultKey = "googleADResult";
	public string unityADKey = "UnityAD";
	
	public string koreaMCC = "450";
	public string mcc = string.Empty;
	
	public bool isConnect = true;
	//-----
	public string gameName = "velrovo";
	public string rankName = "ww1-global-all";
	public string rankScoreId = string.Empty;
	
	public string description= "ww1";
	
	public string userName = "Air Battle";
	public string userNick = "Air Battle: World War";
	public string userAirplaneIdxKey = "AIR";
	public int userBP = 0;
	public int userGold = 0;
	public string userNameKey = "UUID";
	public string userBPKey = "bp";
	
	public int userGroup = 0;
	public string userGroupKey = "group";
	
	public int userFreeAD = 0;
	public string userFreeADKey = "AD";
	
	
	public int userM = 500;
	public string userMKey = "m";
	
	public string userGoldKey = "gold";
	public int userGlodCS = 0;
	public string userGoldCSKey = "goldcs";
	
	public string userNickKey = "nick";
	/// <summary>
	/// One character per airplane slot, each 'O' or 'X'; with this default, slots 0 and 8 start as
	/// 'O'.
	/// </summary>
	public string userAirplaneIdx = "OXXXXXXXOXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXX";
	
	public string userUpKey = "UP";
	/// <summary>
	/// Same one-character-per-slot layout as userAirplaneIdx, starting with every slot 'X'.
	/// </summary>
	public string userUp = "XXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXX";
	public string userLanKey = "Lan";
	public string userLan = "UN";
	
	/// <summary>
	/// Two 1024-byte buffers; within this class only TEST_STAVE_ALL_OPEN fills them.
	/// </summary>
	public byte[] saveData1 = new byte[1024];
	public byte[] saveData2 = new byte[1024];
	
	public string sessionId = string.Empty;
	
	public string emailId = "@fenvalin.com";
	public string updateEmailId = "updateemail@fenvalin.com";
	public string password = "<password>";

	public string dbName = "WW1DB";
	
	public string docId = string.Empty;
	
	public string docidMailbox = string.Empty;

	public string USER_COLLECTION = "Users";
	public string RANK_COLLECTION = "Ranks";
	
	public string scoreId = "<score-id>";
	public string json = "{\"AppName\":\"devApp\",\"AppId\":\"123hg4bdb\"}";
	
	public string key = "<Enter_The_Key>";
	public string val = "<Enter_The_Value>";
	public string newJson = "{'AppName':'RealeaseApp'}";
	public string channelName = "Dietrun_channel_name";
	public string deviceId = "<Enter_the_deviceId>";
	public string message = "ww1_the_message";
	public string deviceToken = string.Empty;
	
	public string itemId = "review_the_itemId";
	public string reviewId = "<Enter_the_reviewId>";
	public int max = 5;
	public int rating = 3;
	public int offSet = 1;
	
	public string customServiceName = "Attendance";
	public string rewardName = "Reward_Name_test";
	
	public string attributeName = "Session_Attribute_Name_test";
	public string attributeValue = "Session_Attribute_Value_test";
	
	public bool isCreate = true;
	
	public string module = "<Enter_Your_Module>";
	public string eventName ="<Enter_Event_Name>";
	
	public string emailHost = "<Enter_the_email_host>";
	public long emailPort =  465;
	public string mailId = "<Enter_Your_EmailId>";
	public string emailPassword = "<Enter_email_password>";
	public bool isSSL = true;
	public string sendTo = "<Enter_Receiver_EMailId>";
	public string sendSubject = "<Enter_Email_Subject>";
	public string sendMsg = "Thanks for register.";
	public string achievementName = "Your_Achievement_Name1";

	
	/// <summary>
	/// Builds a fresh JSON object from the current field values and replaces the previous one, so
	/// any key in a loaded profile that is not among these eleven is dropped. The numbers go in as
	/// ints, and SetUserStr reads them back through their string form.
	/// </summary>
	public void UserInit()
	{
		JSONClass jsonClass = new JSONClass();
		jsonClass.Add (userNameKey, userName);
		jsonClass.Add (userNickKey, userNick);
		jsonClass.Add (userBPKey, userBP);
		jsonClass.Add (userGroupKey, userGroup);
		jsonClass.Add (userMKey, userM);
		jsonClass.Add (userGoldKey, userGold);
		jsonClass.Add (userAirplaneIdxKey, userAirplaneIdx);
		jsonClass.Add (userUpKey, userUp);
		jsonClass.Add (userLanKey, userLan);
		jsonClass.Add (userFreeADKey, userFreeAD);
		jsonClass.Add (userGoldCSKey, userGlodCS);
		userDataMgr = new JSONObject(jsonClass.ToString());
	}
	/// <summary>
	/// Each call rebuilds from the fields first, so changes made by UpdateUser or UdateUserAir show
	/// up here even though those methods never touched the JSON.
	/// </summary>
	public JSONObject GetUser()
	{
		UserInit();
		return userDataMgr;
	}
	
	public string GetUserStr()
	{
		UserInit();
		return userDataMgr.ToString();
	}
	
	/// <summary>
	/// Changes only the field; UserSetNick also updates userDataMgr at once, while this change
	/// appears there only after GetUser or GetUserStr rebuilds it.
	/// </summary>
	public void UpdateUserNick(string nick)
	{
		userNick = nick;
	}
	
	public void UpdateUser(int b, int m, int g)
	{
		userBP = b;
		userM = m;
		userGold = g;
	}
	
	/// <summary>
	/// Replaces the character at idx with 'O' for true or 'X' for false and rebuilds the string.
	/// For example, idx 1 with true turns "OXXXXXXXO..." into "OOXXXXXXO...". An idx outside the
	/// string throws IndexOutOfRangeException from the char array.
	/// </summary>
	public void UdateUserAir(int idx, bool onoff)
	{
		char[] userAir = userAirplaneIdx.ToCharArray();
		if(onoff == true)
		{
			userAir[idx] = 'O';	
		}
		else
		{
			userAir[idx] = 'X';
		}
		userAirplaneIdx = new string(userAir);
	}
	
	
	
	/// <summary>
	/// Replaces userDataMgr with the parsed string, then copies each key it finds into its field. A
	/// missing key leaves that field at its current value and sets isUserDataUpdate. Numeric fields
	/// go through int.Parse on the stored text, so a non-numeric value throws FormatException and
	/// the keys after it are not copied.
	/// </summary>
	public void SetUserStr(string user)
	{
		userDataMgr = new JSONObject(user);
		if(userDataMgr.GetField (userNameKey) != null)
		{
			userName = userDataMgr.GetField(userNameKey).str;
		}
		else
		{
			isUserDataUpdate = true;
		}
		
		if(userDataMgr.GetField (userNickKey) != null)
		{
			userNick = userDataMgr.GetField(userNickKey).str;
		}
		else
		{
			isUserDataUpdate = true;
		}
		
		if(userDataMgr.GetField (userBPKey) != null)
		{
			userBP = int.Parse(userDataMgr.GetField(userBPKey).str);
		}
		else
		{
			isUserDataUpdate = true;
		}
		
		if(userDataMgr.GetField (userGroupKey) != null)
		{
			userGroup = int.Parse(userDataMgr.GetField(userGroupKey).str);
		}
		else
		{
			isUserDataUpdate = true;
		}

		if(userDataMgr.GetField (userMKey) != null)
		{
			userM = int.Parse(userDataMgr.GetField(userMKey).str);
		}
		else
		{
			isUserDataUpdate = true;
		}
		
		if(userDataMgr.GetField (userGoldKey) != null)
		{
			userGold = int.Parse(userDataMgr.GetField(userGoldKey).str);
		}
		else
		{
			isUserDataUpdate = true;
		}

		if(userDataMgr.GetField (userAirplaneIdxKey) != null)
		{
			userAirplaneIdx = userDataMgr.GetField(userAirplaneIdxKey).str;
		}
		else
		{
			isUserDataUpdate = true;
		}
		
		if(userDataMgr.GetField (userUpKey) != null)
		{
			userUp = userDataMgr.GetField(userUpKey).str;
		}
		else
		{
			isUserDataUpdate = true;
		}
		
		if(userDataMgr.GetField (userLanKey) != null)
		{
			userLan = userDataMgr.GetField(userLanKey).str;
		}
		else
		{
			isUserDataUpdate = true;
		}
		
		if(userDataMgr.GetField (userFreeADKey) != null)
		{
			userFreeAD = int.Parse(userDataMgr.GetField(userFreeADKey).str);
		}	
		else
		{
			isUserDataUpdate = true;
		}
		
		if(userDataMgr.GetField (userGoldCSKey) != null)
		{
			userGlodCS = int.Parse(userDataMgr.GetField(userGoldCSKey).str);
		}	
		else
		{
			isUserDataUpdate = true;
		}
	}
	
	/// <summary>
	/// From here on, each setter writes both the field and the same key in userDataMgr, keeping the
	/// two in step without a full rebuild; each getter just returns the field.
	/// </summary>
	public void UserSetAirplaneIdx(string airplaneIdx)
	{
		userAirplaneIdx = airplaneIdx;
		userDataMgr.SetField(userAirplaneIdxKey, JSONObject.StringObject(airplaneIdx));
	}
	public string UserGetAirplaneIdx()
	{
		return userAirplaneIdx;
	}
	
	public void UserSetUp(string userUp)
	{
		this.userUp = userUp;
		userDataMgr.SetField(userUpKey, JSONObject.StringObject(userUp));
	}
	public string UserGetUp()
	{
		return userUp;
	}
	
	public void UserSetLan(string userLan)
	{
		this.userLan = userLan;
		userDataMgr.SetField(userLanKey, JSONObject.StringObject(userLan));
	}
	public string UserGetLan()
	{
		return userLan;
	}
	
	public void UserSetFreeAD(int ad)
	{
		userFreeAD = ad;
		userDataMgr.SetField(userFreeADKey, ad);
	}
	public int UserGetFreeAD()
	{
		return userFreeAD;
	}
	
	public void UserSetGoldCS(int goldcs)
	{
		userGlodCS = goldcs;
		userDataMgr.SetField(userGoldCSKey, goldcs);
	}
	public int UserGetGoldCS()
	{
		return userGlodCS;
	}
	
	public void UserSetName(string name)
	{
		userName = name;
		userDataMgr.SetField(userNameKey, JSONObject.StringObject(name));
	}
	public string UserGetName()
	{
		return userName;
	}
	
	public void UserSetBP(int bp)
	{
		userBP = bp;
		userDataMgr.SetField(userBPKey, bp);
	}
	public int UserGetBP()
	{
		return userBP;
	}
	
	public void UserSetGroup(int group)
	{
		userGroup = group;
		userDataMgr.SetField(userGroupKey, group);
	}
	public int UserGetGroup()
	{
		return userGroup;
	}

	public void UserSetM(int m)
	{
		userM = m;
		userDataMgr.SetField(userMKey, m);
	}
	public int UserGetM()
	{
		return userM;
	}

	public void UserSetGold(int gold)
	{
		userGold = gold;
		userDataMgr.SetField(userGoldKey, gold);
	}
	public int UserGetGold()
	{
		return userGold;
	}

	public void UserSetNick(string nick)
	{
		userNick = nick;
		userDataMgr.SetField(userNickKey, JSONObject.StringObject(nick));
	}
	public string UserGetNick()
	{
		return userNick;
	}

	public string GET_LOCAL_SAVE_FILENAME()
	{
		// With the defaults this gives "/velrovoAir Battle.bytes". The server name is the same
		// text without the slash and extension.
		return "/"+gameName + userName +".bytes";
	}
	
	public string GET_SERVER_SAVE_FILENAME()
	{
		return gameName + userName;
	}
	
	/// <summary>
	/// Sets the first 20 bytes of both buffers to 3 and the remaining 1004 bytes to 2.
	/// </summary>
	public void TEST_STAVE_ALL_OPEN()
	{
		for(int i = 0 ; i < saveData1.Length ; i ++)
		{
			if(i < 20)
			{
				saveData1[i] = 3;
				saveData2[i] = 3;
			}
			else
			{
				saveData1[i] = 2;
				saveData2[i] = 2;
			}				
		}
	}

	/// <summary>
	/// Does nothing when TagMgr.pushAndroid is null; otherwise it calls CallAndroidAPIGetConnect on
	/// it.
	/// </summary>
	public void CheckConnect()
	{
		if(TagMgr.pushAndroid != null)
		{
			TagMgr.pushAndroid.CallAndroidAPIGetConnect();					
		}
	}
	
}
}
