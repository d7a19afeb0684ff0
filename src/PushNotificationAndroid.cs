/*
 * Unity component that bridges the game to the Android activity and to App42 push. The
 * CallAndroidAPI methods invoke named Java methods on the current activity. The public
 * string-taking methods store device facts such as country, mobile country code, account nick and
 * connection state in the Constant singleton. RegisterForPush hands the project number and
 * receiver names to the App42 Android push service. StoreDeviceId saves a token through App42 and
 * needs Start to have set sp.
 */
using UnityEngine;
using com.shephertz.app42.paas.sdk.csharp;
using System;
using System.Collections.Generic;
using AssemblyCSharp;

public class PushNotificationAndroid: MonoBehaviour {
	/// <summary>
	/// Same text as the StoreDeviceId method name; RegisterForPush passes it along as a receiver
	/// name.
	/// </summary>
	public const string UnityRegistrationMethod = "StoreDeviceId";
	ServiceAPI sp = null;
	com.shephertz.app42.paas.sdk.csharp.pushNotification.PushNotificationService pushNotificationService;
	public string success;
	public string box;
	Constant cons = Constant.Instance;
	/// <summary>
	/// Shared through GetcallBack so other objects can read the outcome of StoreDeviceToken.
	/// </summary>
	PushNotificationResponse callBack = new PushNotificationResponse();

	AndroidJavaObject testobj;
	AndroidJavaObject playerActivityContext;
	
	void Start()
	{
		sp = new ServiceAPI(cons.apiKey, cons.secretKey);
	}
	
	public PushNotificationResponse GetcallBack()
	{
		return callBack;
	}

	public void StoreDeviceId(string deviceId)
	{
		// The token is also kept in Constant and sent under cons.userName as an Android device.
		cons.deviceToken = deviceId;
		pushNotificationService = sp.BuildPushNotificationService();
		pushNotificationService.StoreDeviceToken(cons.userName,cons.deviceToken,com.shephertz.app42.paas.sdk.csharp.pushNotification.DeviceType.ANDROID,callBack);
	}
	
	public void AndroidMobileCountryCode(string mcc)
	{
		// Null or empty codes leave the stored value unchanged, but CheckAndroidAgreed is still
		// called.
		if (mcc != null && mcc != string.Empty) 
		{
			Constant.Instance.mcc = mcc;  		
		}
		TagMgr.LogoUIMgr.CheckAndroidAgreed();
	}

	public void AndroidCountry(string strCountry)
	{
		if (strCountry != null && strCountry != string.Empty) 
		{
			// The country string goes into userLan; null or empty input keeps the old value.
			Constant.Instance.userLan = strCountry;
		}
	}
	
	public void AndroidLanguage(string strLanguage)
	{
 	}

	public void AndroidAccount(string name)
	{
		if (name != null && name != string.Empty) 
		{
			// Keeps only the text before the first '@', so "abc@xyz" becomes "abc". A name with no
			// '@' is stored whole, and one starting with '@' becomes empty.
			char[] cName =  name.ToCharArray();
			for (int i = 0 ;i < cName.Length; i++) 
			{
				if(cName[i] == '@')
				{
					name = name.Remove(i);
					break;
				}
			}
			Constant.Instance.userNick = name;
		}
	}

	public void AndroidConnect(string ConnectState)
	{
		// Exact, case-sensitive match: any text other than "yes" marks the device as not
		// connected.
		if (ConnectState.Equals ("yes")) 
		{
			Constant.Instance.isConnect = true;	
		}
		else
		{
			Constant.Instance.isConnect = false;
		}
	}

	public void CallAndroidAPIGetCountry()
	{
		using(AndroidJavaClass velrovoClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			// Each CallAndroidAPI method reloads the current activity into playerActivityContext
			// and calls a Java method on it without reading a return value.
			playerActivityContext = velrovoClass.GetStatic<AndroidJavaObject>("currentActivity");
			playerActivityContext.Call("getCountry");
		}
	}
	
	public void CallAndroidAPIGetLanguage()
	{
		using(AndroidJavaClass velrovoClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			playerActivityContext = velrovoClass.GetStatic<AndroidJavaObject>("currentActivity");
			playerActivityContext.Call("getLanguage");
		}
	}

	public void CallAndroidAPIGetMobileCountryCode()
	{
		using(AndroidJavaClass velrovoClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			playerActivityContext = velrovoClass.GetStatic<AndroidJavaObject>("currentActivity");
			playerActivityContext.Call("getMobileCountryCode");
		}
	}

	public void CallAndroidAPIGetAccount()
	{
		using(AndroidJavaClass velrovoClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			playerActivityContext = velrovoClass.GetStatic<AndroidJavaObject>("currentActivity");
			playerActivityContext.Call("getAccount");
		}
	}

	public void CallAndroidAPIGetConnect()
	{
		using(AndroidJavaClass velrovoClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			playerActivityContext = velrovoClass.GetStatic<AndroidJavaObject>("currentActivity");
			playerActivityContext.Call("getConnect");
		}
	}

	public void CallAndroidAPIShopDeveloperSiteGoogle()
	{
		using(AndroidJavaClass velrovoClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			playerActivityContext = velrovoClass.GetStatic<AndroidJavaObject>("currentActivity");
			playerActivityContext.Call ("shopDeveloperSiteGoogle");
		}
	}

	public void CallAndroidAPIMarketVelrovo()
	{
		using(AndroidJavaClass velrovoClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			playerActivityContext = velrovoClass.GetStatic<AndroidJavaObject>("currentActivity");
			playerActivityContext.Call ("marketVelrovo");
		}
	}

	public void CallAndroidAPIFacebookOpen(string facebookURL)
	{
		using(AndroidJavaClass velrovoClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			playerActivityContext = velrovoClass.GetStatic<AndroidJavaObject>("currentActivity");
			playerActivityContext.Call ("faceobookOpen",facebookURL);
		}
	}

	public void CallAndroidAPICallPlayGoogleURL()
	{
		using(AndroidJavaClass velrovoClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			playerActivityContext = velrovoClass.GetStatic<AndroidJavaObject>("currentActivity");
			// Passes the URL stored in Constant rather than taking one as a parameter.
			playerActivityContext.Call ("playGoogleURL",Constant.Instance.playGoogleURL);
		}
	}

	public void Success(string msg)
	{
		if (msg != null) 
		{
			// Incoming push text is logged only in debug builds; null is ignored.
			if (UnityEngine.Debug.isDebugBuild) 
			{
				UnityEngine.Debug.Log("Push Message is Here: " + msg);	
			}
		}
	}
	
	public void RegisterForPush()
	{
		object[] parameters = new object[] {cons.googleProjectNo};
		// Holds "Success", this GameObject's name and UnityRegistrationMethod, the names handed to
		// registerForNotification.
		object[] parameters2 = new object[] {"Success",gameObject.name, UnityRegistrationMethod};

		using(AndroidJavaClass velrovoClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			playerActivityContext = velrovoClass.GetStatic<AndroidJavaObject>("currentActivity");
			using (AndroidJavaClass jc = new AndroidJavaClass("com.shephertz.app42.android.pushservice.App42PushService")) {
				if(jc != null)
				{
					// The push service instance is kept in testobj, and the project number is set
					// before registering.
					testobj = jc.CallStatic<AndroidJavaObject>("instance",playerActivityContext);
					testobj.Call("setProjectNo", parameters);
					testobj.Call("registerForNotification", parameters2);
				}
			}
		}
	}
}
