/*
 * Handles the attendance reply. When the reply is a SimpleJSON node, it is re-parsed as a
 * JSONObject and the day count is read. For non-negative counts the month and the 1DAY entry are
 * logged. The reply text and success are then stored. OnException stores the exception text and
 * error codes.
 */
using UnityEngine;
using System;
using com.shephertz.app42.paas.sdk.csharp;

namespace AssemblyCSharp
{
	public class CustomCodeResponseAttendances : App42CallBack
	{
		private int httpErrorCode;
		private string result = string.Empty;
		private int appErrorCode = Constant.STATUS_WATEING;

		public CustomCodeResponseAttendances()
		{
		}

		public void OnSuccess(object response)
		{
			if (response is SimpleJSON.JSONNode) {
				JSONObject json_object = new JSONObject(response.ToString());
				int intCheckInDayCnt = int.Parse (json_object ["dayCnt"].str);
				
				// This block only logs: a count of -1 skips it, and 0 or more enters it.
				if (-1 < intCheckInDayCnt) {
					string _month = json_object ["MONTH"].str;
					Debug.Log (_month);
					Debug.Log ("jsonObj: " + json_object);
					JSONObject jsonDayObj = json_object.GetField ("1DAY");
					Debug.Log ("jsonDayObj 1DAY : " + jsonDayObj);
				}

				Debug.Log (intCheckInDayCnt + " " + Constant.Instance.GetUser ());
				this.result = json_object.ToString ();
				this.appErrorCode = Constant.STATUS_SUCCESS;
			}
		}
		
		public void OnException(Exception e)
		{
			this.result = e.ToString ();
			App42Exception ex = (App42Exception)e;
			
			this.httpErrorCode = ex.GetHttpErrorCode ();
			this.appErrorCode = ex.GetAppErrorCode ();
			Debug.Log(result);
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
