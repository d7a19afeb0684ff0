/*
 * Handles the reply of a document update. When the status field parses to 1, the whole reply text
 * is saved as the user string in Constant.Instance. Debug builds log the reply, and STATUS_SUCCESS
 * is set for any status. OnException stores the exception text and error codes.
 */
using System;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.customcode;
using UnityEngine;

namespace AssemblyCSharp
{
	public class CustomCodeResponseUpdateDocumentByKeyValue : App42CallBack
	{
		private int httpErrorCode;
		private string result = string.Empty;
		private int appErrorCode = Constant.STATUS_WATEING;
	
		public CustomCodeResponseUpdateDocumentByKeyValue()
		{
		}

		public void OnSuccess(object response)
		{
			JSONObject data = new JSONObject(response.ToString());
			int status = int.Parse (data.GetField("status").str);
			if(status == 1)
			{
				Constant.Instance.SetUserStr(data.ToString());
			}
			if (Debug.isDebugBuild) {
				Debug.Log (data.ToString ());
			}
			// result stays empty on success, so getResult only carries text after an exception.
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
