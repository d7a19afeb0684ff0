/*
 * Draws a Unity immediate-mode test panel of buttons, and each button issues one App42 gift
 * service call with fixed arguments. Every call shares the single callBack object. Its latest
 * result is copied into the success field and shown in the text area at the top. The ServiceAPI is
 * built once in Start from the key pair in the Constant singleton. Each button builds a fresh
 * GiftService from it before making its call.
 */
using UnityEngine;
using System.Collections;

using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.gift;
using System.Collections.Generic;
using AssemblyCSharp;

public class GiftTest : MonoBehaviour {
	ServiceAPI sp;
	
	GiftService giftService;
	public string success;
	public string password="password";
	public string box;
    Constant cons = Constant.Instance;
	public int max=2;
	public int offSet=1;
	/// <summary>
	/// One response object receives the results of every gift call, so the text area shows
	/// whichever call answered most recently.
	/// </summary>
	GiftResponse callBack=new GiftResponse();
	// Use this for initialization
	void Start () {
		// Every button handler dereferences sp, so it has to exist before the first press. Both
		// keys come from the shared Constant singleton.
		sp=new ServiceAPI(cons.apiKey,cons.secretKey); 
	}
	
	void OnGUI()
	{
	
		// The display refreshes only during the first second of each two-second window of game
		// time. At Time.time 4.2, 4.2 % 2 is 0.2 and the result is read. At 3.4 the remainder is
		// 1.4 and the old text stays.
		if(Time.time%2<1){
			success = callBack.getResult();
			
		}
		
		// OnGUI can run several times per frame, so the area and buttons are redrawn on every
		// call. GUI.Button returns true only on the call that handles the click.
		GUI.TextArea (new Rect (10,5,1300, 175), success);

		
		if(GUI.Button (new Rect (50,200,200,30), "Create Gift")){  // button for createGift

			string giftName = "Power";
			// The icon path is built from Application.dataPath, so the file is looked up relative
			// to the running game's data folder.
			string giftIcon = Application.dataPath + "/Plugins/Android/assets/push_large_icon.png";
			string desc = "Power Up";
			string dummyDesc = "Gift is created in App42 DataBase.";
			string tags = cons.userName;
			
			giftService = sp.BuildGiftService ();
			giftService.CreateGift (giftName, giftIcon, desc, dummyDesc,tags,callBack);
		}
		
		if(GUI.Button (new Rect (260,200,200,30), "Distribute Gifts")){ //button for DistributeGift 
			
			string giftName = "Power";
			// Recipients are passed as one list, so a single call covers all three names.
			IList<string> friends = new List<string>();
			friends.Add("Nick");
			friends.Add("John");
			friends.Add("Pamila");
			int count=2;
			
			giftService = sp.BuildGiftService ();
			giftService.DistributeGifts (giftName,friends,count, callBack);
		}
		
		if(GUI.Button (new Rect (470,200,200,30), "Send Gift")){  //button for SendGift 
			
			string giftName = "Power";
			string userName = "Nick";
			IList<string> friends = new List<string>();
			// The list holds the current player from Constant plus one fixed name, and it is sent
			// together with a fixed userName.
			friends.Add(cons.userName);
			friends.Add("Pamila");
			string message="Keep going";
			int count=2;
			
			giftService = sp.BuildGiftService ();
			giftService.SendGift (giftName, userName, friends,message,callBack);
		}
		
		if(GUI.Button (new Rect (680,200,200,30), "Request Gift")){  //button for requestGift 
			string giftName = "Power";
			string userName = "Nick";
			IList<string> friends = new List<string>();
			friends.Add(cons.userName);
			friends.Add("Pamila");
			string message="Keep going";
			int count=2;
			
			giftService = sp.BuildGiftService ();
			giftService.RequestGift (giftName, userName, friends, message, callBack);
		}
		
		if(GUI.Button (new Rect (890,200,200,30), "Get Gift Request")){  //button for GetGiftRequest 
			string giftName = "Power";
			// Unlike the send and request buttons, this query uses the current player's name from
			// Constant.
			string userName = cons.userName;
			
			giftService = sp.BuildGiftService ();
			giftService.GetGiftRequest (giftName, userName,callBack);
		}
		
		if(GUI.Button (new Rect (50,250,200,30), "Accept Gift Request")){  //button for AcceptGiftRequest

			// Accept, reject and remove each take a request id and a user name rather than a gift
			// name.
			string requestId="requestId";
			string userName = "Steve";
			giftService = sp.BuildGiftService ();
			giftService.AcceptGiftRequest (requestId, userName,callBack);
		}
		if(GUI.Button (new Rect (260,250,200,30), "Reject Gift Request")){  //button for RejectGiftRequest
			
			string requestId="requestId";
			string userName = "Steve";
			giftService = sp.BuildGiftService ();
			giftService.RejectGiftRequest (requestId, userName,callBack);
		}
		if(GUI.Button (new Rect (470,250,200,30), "Remove Gift")){  //button for RemoveGift
			
			string requestId="requestId";
			string userName = "Steve";
			giftService = sp.BuildGiftService ();
			giftService.RemoveGift (requestId, userName,callBack);
		}
		
		if(GUI.Button (new Rect (680,250,200,30), "Get All Gifts")){  //button for GetAllGifts

			giftService = sp.BuildGiftService ();
			giftService.GetAllGifts (callBack);
		}
		if(GUI.Button (new Rect (890,250,200,30), "Get Gift Count")){  //button for GetGiftCount

			string giftName = "Power";
			string userName="John";
			giftService = sp.BuildGiftService ();
			giftService.GetGiftCount (giftName, userName,callBack);
		}
		
		if(GUI.Button (new Rect (50,300,200,30), "Get Gift By Name")){  //button for GetGiftByName
			string giftName = "Power";
			giftService = sp.BuildGiftService ();
			giftService.GetGiftByName (giftName,callBack);
		}
	
		if(GUI.Button (new Rect (260,300,200,30), "Get Gifts By Tag")){  //button for GetGiftsByTag
			// The tag is a fixed value, whereas Create Gift tags the gift with the player name.
			string tags="Entertainment";
			giftService = sp.BuildGiftService ();
			giftService.GetGiftsByTag (tags,callBack);
		}
	
		if(GUI.Button (new Rect (680,300,200,30), "Delete Gift By Name")){  //button for DeleteGiftByName

			string giftName = "Power";
			giftService = sp.BuildGiftService ();
			giftService.DeleteGiftByName (giftName,callBack);
		}
		
		// This sends the same create call as Create Gift, but with a fixed tag instead of the
		// player name. Pressing it after Create Gift repeats the gift name "Power".
		if(GUI.Button (new Rect (890,300,200,30), "Exception Handling")){  //button for Exception 
			
			string giftName = "Power";
			string desc = "Power Up";
			string tags = "Entertainment";
			string giftIcon = Application.dataPath + "/Plugins/Android/assets/push_large_icon.png";
			string dummyDesc = "Gift is created in App42 DataBase.";
			
			
			giftService = sp.BuildGiftService ();
			giftService.CreateGift (giftName, giftIcon, desc, dummyDesc,tags,callBack);
		}
	}
}
