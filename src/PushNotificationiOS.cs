/*
 * Unity bridge to native iOS code for push registration, a device identifier and the device
 * country. Each public entry point first tells the native side which GameObject to answer, then
 * starts a native call. The reply comes back later as a string to one of the private on… methods
 * by name. A device token is saved to PlayerPrefs and stored with App42 under
 * Constant.Instance.userName, and callBack receives the App42 result.
 */
using UnityEngine;
using System.Runtime.InteropServices;
using System;

using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.pushNotification;
using AssemblyCSharp;


public class PushNotificationiOS : MonoBehaviour {
	
  	/// <summary>
  	/// These entry points resolve against native code linked into the iOS build, so the calls only
  	/// work on that platform.
  	/// </summary>
  	[DllImport("__Internal")]  	public static extern void registerForRemoteNotifications();
   	[DllImport("__Internal")]	public static extern void setListenerGameObject(string listenerName);
  	[DllImport("__Internal")]  	public static extern void udidUsingCFUUID();
    [DllImport("__Internal")]	public static extern void udidCountry();
	/// <summary>
	/// One response object is shared by every App42 push request from this component, so a later
	/// request reuses the same instance.
	/// </summary>
	PushNotificationResponse callBack = new PushNotificationResponse();

	public void RegisterForPush(){
		// Restores the token saved by an earlier registration before the native request starts, so
		// Constant holds a value even if no new token arrives.
		Constant.Instance.deviceToken = PlayerPrefs.GetString("deviceToken");
		Debug.Log("RegisterForPush -----"+gameObject.name);
		setListenerGameObject(gameObject.name);
		registerForRemoteNotifications();
	}

	public PushNotificationResponse GetcallBack(){
		return callBack;
	}
	
	public void GetDeviceUniqueIdentifier(){
		setListenerGameObject(gameObject.name);
		udidUsingCFUUID();
	}
	/// <summary>
	/// The native side calls this after udidUsingCFUUID; the identifier becomes
	/// Constant.Instance.userName, which later keys the App42 token storage.
	/// </summary>
	private void oniOS_UUID(string uuid) {
		Constant.Instance.userName = uuid;
		Debug.Log("save keychain uuid: "+uuid);
	}
	
	public void CalliOSAPIGetCountry(){
		setListenerGameObject(gameObject.name);
		udidCountry();
	}
	
	private void oniOS_Country(string strCountry) {
		// Reloads the world-code table on each call, then does a linear search for the country
		// code; if nothing matches, userLan keeps its earlier value.
		TableMgr.LoadWolrdCode(Resources.Load(TableMgr.PATH_WOLRD_CODE) as TextAsset);
		for(int index = 0; index < TableMgr.wolrdCode.Length; ++index)
		{
			if(strCountry.Equals(TableMgr.wolrdCode[index].code))
			{
				Constant.Instance.userLan = TableMgr.wolrdCode[index].name;
				break;
			}
		}
	}

	private void onDidRegisterForRemoteNotificationsWithDeviceToken(string deviceToken){
		Debug.Log ("deviceToken"+deviceToken);
		// Only a non-empty token is saved and sent to App42.
		if(deviceToken != null && deviceToken.Length != 0){
			//Register device token to your App42 PushService :
			registerDeviceTokenToApp42PushNotificationService(deviceToken,Constant.Instance.userName);
		}
  	}
	
	private void onDidFailToRegisterForRemoteNotificationsWithError(string error){
		Debug.Log (error);
  	}
	
	private void onPushNotificationsReceived(string pushMessageString){
		Debug.Log (pushMessageString);
	}
	
	/// <summary>
	/// Saves the token locally first, so the next RegisterForPush call can restore it even if the
	/// App42 request fails.
	/// </summary>
	private void registerDeviceTokenToApp42PushNotificationService(string devToken,string userName){
		Constant.Instance.deviceToken = devToken;
		PlayerPrefs.SetString("deviceToken", devToken);
		PlayerPrefs.Save();
		Debug.Log("registerDeviceTokenToApp42PushNotificationService   Called");	
		ServiceAPI sp = new ServiceAPI(Constant.Instance.apiKey, Constant.Instance.secretKey);
		PushNotificationService pushService	=	sp.BuildPushNotificationService();
		pushService.StoreDeviceToken(Constant.Instance.userName, devToken, DeviceType.iOS,callBack);
	}

	private void SendPushToUser(string userName,string message){
		Debug.Log("SendPushToUser Called");	
		ServiceAPI sp = new ServiceAPI(Constant.Instance.apiKey, Constant.Instance.secretKey);
		PushNotificationService pushService	=	sp.BuildPushNotificationService();
		pushService.SendPushMessageToUser (userName, message, callBack);
	}

	private void onDidRegisterUserNotificationSettings(string setting){
		Debug.Log ("setting"+setting);
	}
}
