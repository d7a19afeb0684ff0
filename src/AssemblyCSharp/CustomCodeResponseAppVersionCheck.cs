/*
 * Handles the reply of the version-check call. It copies the store link and the ad identifiers
 * into the shared Constant.Instance and flags a newer version when there is one. It then records
 * the reply text and success for the getters. OnException records the exception text and error
 * codes instead.
 */
using UnityEngine;
using System;
using SimpleJSON;
using com.shephertz.app42.paas.sdk.csharp;


namespace AssemblyCSharp
{
	public class CustomCodeResponseAppVersionCheck : App42CallBack
	{
		private int httpErrorCode;
		private string result = string.Empty;
		private int appErrorCode = Constant.STATUS_WATEING;

		public CustomCodeResponseAppVersionCheck()
		{
		}

		public void OnSuccess(object response)
		{
			JSONObject json_object = new JSONObject(response.ToString());
			// The version field arrives as a string, and int.Parse throws if it is not numeric, so
			// none of the assignments below run.
			int lastestVersion = int.Parse(json_object[Constant.Instance.APP_VERSION_KEY].str);
			Constant.Instance.playGoogleURL = json_object[Constant.Instance.playGoogleURLKey].str;
			Constant.Instance.GOOGLE_AD_ID_AD = json_object[Constant.Instance.googleADKey].str;
			Constant.Instance.GOOGLE_AD_ID_RESULT = json_object[Constant.Instance.googleADResultKey].str;
			Constant.Instance.unityAD = json_object[Constant.Instance.unityADKey].str;

			// Only a strictly greater server number sets the flag. For example, server 12 against
			// local 11 sets it, while 11 against 11 leaves it unchanged.
			if (lastestVersion > Constant.Instance.APP_VERSION) {
				Constant.Instance.isNewVersion = true;
			}

			this.result = json_object.ToString();
			this.appErrorCode = Constant.STATUS_SUCCESS;
		}
		
		public void OnException(Exception e)
		{
			Debug.Log (e.ToString());
			this.result = e.ToString();
			App42Exception ex = (App42Exception)e;
			
			this.httpErrorCode = ex.GetHttpErrorCode();
			this.appErrorCode = ex.GetAppErrorCode();
		}
		
		public String getResult()
		{
			return this.result;
		}
		
		public int getHttpErrorCode()
		{
			return this.httpErrorCode;
		}
		
		public int getAttErrorCode()
		{
			return this.appErrorCode;
		}
	}
}
