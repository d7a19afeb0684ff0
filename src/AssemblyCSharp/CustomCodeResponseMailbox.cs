/*
 * Handles the mailbox reply. Every key and value is logged, then resultCode decides the status:
 * zero or more maps to STATUS_SUCCESS, and a negative code is stored as-is. result is only set by
 * OnException.
 */
using UnityEngine;
using System;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.customcode;

namespace AssemblyCSharp
{
	public class CustomCodeResponseMailbox : App42CallBack
	{
		private int httpErrorCode;
		private string result = string.Empty;
		private int appErrorCode = Constant.STATUS_WATEING;

		public CustomCodeResponseMailbox()
		{
		}
		public void OnSuccess(object response)
		{
			JSONObject json_object = new JSONObject(response.ToString());
			for (int i = 0;i < json_object.keys.Count; ++i) {
				Debug.Log ("KEY: " + json_object.keys [i] + "  VALUE: " + json_object.GetField (json_object.keys [i]));
			}
			// If reading or parsing resultCode throws, the catch logs the error and still sets
			// STATUS_SUCCESS.
			try
			{
				int result_code = int.Parse (json_object.GetField("resultCode").str);

				Debug.Log( response.ToString());
				Debug.Log ("resultCode: " + result_code);
				// For example, 0 or 3 gives STATUS_SUCCESS, while -2 is returned by
				// getAttErrorCode as -2.
				if (result_code >= 0) {
					this.appErrorCode = Constant.STATUS_SUCCESS;
				} else {
					this.appErrorCode = result_code;
				}
			}
			catch(System.Exception e)
			{
				Debug.Log (e.ToString());
				this.appErrorCode = Constant.STATUS_SUCCESS;
			}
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
