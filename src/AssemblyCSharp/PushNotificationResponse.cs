/*
 * Callback for push-notification calls that records the outcome as text plus an app status code.
 * The code starts as Constant.STATUS_WATEING and is replaced either by success or by the codes
 * carried in the exception.
 */
using UnityEngine;
using com.shephertz.app42.paas.sdk.csharp;

namespace AssemblyCSharp
{
public class PushNotificationResponse : App42CallBack
{	
	int httpErrorCode;
	string result = string.Empty;
	int appErrorCode = Constant.STATUS_WATEING;
	public void OnSuccess(object response)
	{
		result = response.ToString();
		// Other success payloads keep the text but leave the status at its waiting value.
		if(response is com.shephertz.app42.paas.sdk.csharp.pushNotification.PushNotification)
		{
			appErrorCode = Constant.STATUS_SUCCESS;
		}
	}
	
	public void OnException(System.Exception e)
	{
		result = e.ToString();
		App42Exception ex = (App42Exception)e;
		httpErrorCode = ex.GetHttpErrorCode();
		appErrorCode =  ex.GetAppErrorCode();
	}
	 public string getResult() {
        	return result;
    	}
    	   public int getHttpErrorCode() {
        	return httpErrorCode;
    	} 
    	public int getAttErrorCode() {
        	return appErrorCode;
   	}
	}
}
