/*
 * Unity test screen for the App42 social service. Start builds the ServiceAPI from the shared
 * Constant keys, and OnGUI draws a text area plus a grid of buttons. Each button builds a
 * SocialService and sends one Facebook, Twitter or LinkedIn request. All requests share one
 * FacebookResponse callback, so the text area shows whichever reply arrived last. Start must run
 * before any button is pressed, since every handler uses sp.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.social;
using com.shephertz.app42.paas.sdk.csharp.util;

using AssemblyCSharp;

public class FacebookTest : MonoBehaviour
{
	/// <summary>
	/// Set in Start; every button handler calls BuildSocialService on it.
	/// </summary>
	ServiceAPI sp;
	Constant cons = Constant.Instance;
	
	SocialService  socialService;
	/// <summary>
	/// One callback instance serves every request, so each reply overwrites the previous result and
	/// codes.
	/// </summary>
	FacebookResponse callBack = new FacebookResponse();
	/// <summary>
	/// Text shown in the text area; it is refreshed from callBack in OnGUI.
	/// </summary>
	public string success;
	/// <summary>
	/// Token used by the Facebook buttons that work from a token rather than a linked user name.
	/// </summary>
	string accessToken = "<FACEBOOK_ACCESS_TOKEN>";
	/// <summary>
	/// Sent together with appSecret, and only by the link-with-app-credentials button.
	/// </summary>
	string appId = "<FACEBOOK_APP_ID>";
	string appSecret = "<FACEBOOK_APP_SECRET>";
	
	
	void  Start ()
	{
		sp = new ServiceAPI(cons.apiKey,cons.secretKey);
	}
	
	void  Update ()
	{
		
	}
	
	void  OnGUI ()
	{
		// Time.time % 2 is below 1 during the first second of each two-second span, so the text is
		// refreshed only half the time. For example, at 4.3 s it refreshes, while at 5.3 s it
		// keeps the old text.
		if (Time.time % 2 < 1) {
			success = callBack.getResult();
		}
						
		// Rect takes x, y, width and height in screen pixels. The buttons below sit in rows at y
		// 200, 250, 300 and 350, with columns 210 pixels apart.
		GUI.TextArea(new Rect(10, 5, 1000, 175), success);

		if (GUI.Button(new Rect (50, 200, 200, 30), "Link User Facebook Account")) {
			// Each handler builds a fresh SocialService from sp just before its single request.
			socialService = sp.BuildSocialService();
			// This overload sends only the user name from Constant and the token; the next button
			// adds appId and appSecret.
			socialService.LinkUserFacebookAccount(cons.userName,accessToken,callBack);   
		}
				

		
		if (GUI.Button(new Rect (260, 200, 200, 30), "Link User Facebook Account With App Credentials")) {
			socialService = sp.BuildSocialService();
			socialService.LinkUserFacebookAccount(cons.userName,accessToken,appId, appSecret, callBack);   
		}
		
		
		if (GUI.Button(new Rect (470, 200, 200, 30), "Update Facebook Status")) {
			socialService = sp.BuildSocialService();
			string facebookStatus = "FacebookStatus Update";
			socialService.UpdateFacebookStatus(cons.userName,facebookStatus, callBack);  

		}
		
		if (GUI.Button(new Rect (680, 200, 200, 30), "Get Facebook Friends From Link User")) {
			socialService = sp.BuildSocialService();
			// Here friends come from the account already linked to the user; in the next button
			// they come from the access token alone.
			socialService.GetFacebookFriendsFromLinkUser(cons.userName,callBack);

		} 
		if (GUI.Button(new Rect (890, 200, 200, 30), "Get Facebook Friends From AccessToken")) {
			socialService = sp.BuildSocialService();
			socialService.GetFacebookFriendsFromAccessToken(accessToken,callBack);
		}	
		
		
		if (GUI.Button(new Rect (50, 250, 200, 30), "Link User Twitter Account")) {
			socialService = sp.BuildSocialService();
			string userName = "Nick";
			string twitterAccessToken = "<Enter Twitter Access Token>";							
			string twitterAccessTokenSecret = "<Enter Twitter Access Token Secret>";
			// Turns on App42 debug logging for this and all later calls; nothing in this class
			// turns it off.
			App42Log.SetDebug(true);
			// Unlike the Facebook buttons, the Twitter and LinkedIn buttons use a fixed local user
			// name instead of cons.userName.
			socialService.LinkUserTwitterAccount(userName,twitterAccessToken,twitterAccessTokenSecret,callBack);   
		}
		
		if (GUI.Button(new Rect (260, 250, 200, 30), "Link User Twitter Account With App Credentials")) {
			socialService = sp.BuildSocialService();
			string userName = "Nick";
			string twitterAccessToken = "<Enter Twitter Access Token>";							
			string twitterAccessTokenSecret = "<Enter Twitter Access Token Secret>";
			string twitterConsumerKey = "<Enter Twitter Consumer Key>";										string twitterConsumerSecret = "<Enter Twitter Consumer Secret>";
			// Sends the consumer key and secret along with the user's token pair.
			socialService.LinkUserTwitterAccount(userName,twitterAccessToken,twitterAccessTokenSecret,twitterConsumerKey,twitterConsumerSecret,callBack);   
		}
		
		if (GUI.Button(new Rect (470, 250, 200, 30), "Update Twitter Status")) {
			socialService = sp.BuildSocialService();
			string userName = "Nick";														
			string status = "Nick is using the App42 API";
			App42Log.SetDebug(true);
			socialService.UpdateTwitterStatus(userName,status, callBack);  
			
			
		}
		
		if (GUI.Button(new Rect (680, 250, 200, 30), "Link User LinkedIn Account")) {
			socialService = sp.BuildSocialService();
			string userName = "Nick";
			string linkedinAccessToken = "<Enter LinkedIn Access Token>";							
			string linkedinAccessTokenSecret = "<Enter LinkedIn Access Token Secret>";
			App42Log.SetDebug(true);
			socialService.LinkUserLinkedInAccount(userName,linkedinAccessToken,linkedinAccessTokenSecret,callBack);   
		}
		
		if (GUI.Button(new Rect (890, 250, 200, 30), "Link User LinkedIn Account With App Credentials")) {
			socialService = sp.BuildSocialService();
			string userName = "Nick";
			string linkedinAccessToken = "<Enter LinkedIn Access Token>";							
			string linkedinAccessTokenSecret = "<Enter LinkedIn Access Token Secret>";
			string linkedinApiKey = "<Enter LinkedIn Api Key>";												 			string linkedinSecretKey = "<Enter LinkedIn Secret Key>";
			socialService.LinkUserLinkedInAccount(userName,linkedinAccessToken,linkedinAccessTokenSecret,linkedinApiKey,		linkedinSecretKey,					callBack);  
		}
		
		if(GUI.Button (new Rect (50, 300, 200, 30), "Update Linkedin Status")) {
			socialService = sp.BuildSocialService();
			string	userName = "Nick";														
			string status = "Nick is using the App42 API";
			socialService.UpdateLinkedInStatus(userName,status, callBack);  
			
		}
		
		if (GUI.Button(new Rect (260, 300, 200, 30), "Update Social Status For All")) {
			socialService = sp.BuildSocialService();															string userName = "Nick";														
			string status = "Nick is using the App42 API";
		}
		
		
		if (GUI.Button(new Rect (470, 300, 200, 30), "Facebook Link Post")) {
			socialService = sp.BuildSocialService();
			string link = "http://www.naver.com/";															string title = "Welcome to Naver";
			// Link posts go through the access token rather than a linked user.
			socialService.FacebookLinkPost(accessToken, link, title, callBack); 
		}
		if (GUI.Button(new Rect (680, 300, 200, 30), "Facebook Link Post With Custom Thumbnail")) {
			socialService = sp.BuildSocialService();
			string link = "http://www.naver.com/";
			string title = "Welcome to naver";
			string thumbnailUrl = "http://api.shephertz.com/images/cloud-api-services/app42-cloud-api-services.png";																string thumbnailTitle = "Buddy Image";
			string description = "Welcome to Naver Home Page";
			// Adds a thumbnail image, its title and a description to the same kind of link post.
			socialService.FacebookLinkPostWithCustomThumbnail(accessToken, link, title, thumbnailUrl, thumbnailTitle, description, callBack); 
		}
		if (GUI.Button(new Rect (890, 300, 200, 30), "Get Facebook Profile")) {
			socialService = sp.BuildSocialService();
			socialService.GetFacebookProfile(accessToken, callBack);
		}
		
		if (GUI.Button(new Rect (50, 350, 200, 30), "Facebook Publish Stream")) {
			socialService = sp.BuildSocialService();
			string imageTitle = "Buddy Image";
			string imageUrl = "http://api.shephertz.com/images/cloud-api-services/app42-cloud-api-services.png";
			string description = "Welcome to Naer";
			socialService.FacebookPublishStream(							  																		accessToken, imageTitle, imageUrl, description, callBack);
		}
		
		if (GUI.Button(new Rect (260, 350, 200, 30), "Get Facebook Profiles From Ids")) {
			socialService = sp.BuildSocialService();
			IList<string> fbIds = new List<string>();
			// Both ids go out in one request, and the reply lands in the shared callback like the
			// rest.
			fbIds.Add("<Enter the facebook id>");																					fbIds.Add("<Enter the facebook id>");
			socialService.GetFacebookProfilesFromIds(fbIds, callBack);
		} 

		
	}
}
