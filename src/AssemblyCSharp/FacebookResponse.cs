/*
 * Callback for App42 social calls. OnSuccess keeps the reply's text and, when the reply is a
 * Social object, logs the user name and whether a Facebook access token is present; it then sets
 * STATUS_SUCCESS. OnException stores the exception text and its error codes.
 */
using UnityEngine;
using System;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.game;

namespace AssemblyCSharp
{
	public class FacebookResponse : App42CallBack
	{
		private int httpErrorCode;
		private string result = string.Empty;
		private int appErrorCode = Constant.STATUS_WATEING;
	
		public FacebookResponse()
		{
		}
		
		public void OnSuccess(object obj)
		{
			// result is set before the type check, so a reply of any type is kept as text.
			result=obj.ToString();
			if(obj is com.shephertz.app42.paas.sdk.csharp.social.Social)
			{
				com.shephertz.app42.paas.sdk.csharp.social.Social social = (com.shephertz.app42.paas.sdk.csharp.social.Social)obj;
				App42Log.Console("userName is" + social.GetUserName());
				// Only the presence of the token is logged, never its value.
				App42Log.Console("fb Access Token is" + (string.IsNullOrEmpty(social.GetFacebookAccessToken()) ? " missing" : " present"));
			}
			Debug.Log(result);
			this.appErrorCode = Constant.STATUS_SUCCESS;
		}
		
		public void OnException(Exception e)
		{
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
