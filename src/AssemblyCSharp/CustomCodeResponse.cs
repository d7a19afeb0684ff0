/*
 * Holds the outcome of one App42 call so it can be polled later. OnSuccess stores the text of a
 * JSONObject reply and sets STATUS_SUCCESS. OnException stores the exception text and its error
 * codes.
 */
using System;
using com.shephertz.app42.paas.sdk.csharp;

namespace AssemblyCSharp
{
	public class CustomCodeResponse : App42CallBack
	{
		private int httpErrorCode;
		private string result = string.Empty;
		private int appErrorCode = Constant.STATUS_WATEING;

		public CustomCodeResponse()
		{
		}
		
		public void OnSuccess(object response)
		{
			// Any other reply type is dropped, which leaves result empty and the status at
			// STATUS_WATEING.
			if (response is JSONObject) {
				JSONObject data = (JSONObject)response;
				
				this.result = data.ToString();
				this.appErrorCode = Constant.STATUS_SUCCESS;
			}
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
