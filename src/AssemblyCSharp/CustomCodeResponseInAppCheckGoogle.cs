/*
 * Handles the result of a Google in-app purchase check and updates the UI manager that matches the
 * loaded scene: GameUIMgr in GameScene, MainUIMgr otherwise. A resultCode of 1 calls GetGold. Any
 * other code closes the waiting popup and opens popup 17. The reply text and success status are
 * stored either way.
 */
using UnityEngine;
using System;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.customcode;

namespace AssemblyCSharp
{
	public class CustomCodeResponseInAppCheckGoogle : App42CallBack
	{
		private int httpErrorCode;
		private string result = string.Empty;
		private int appErrorCode = Constant.STATUS_WATEING;

		public CustomCodeResponseInAppCheckGoogle()
		{
		}

		public void OnSuccess(object response)
		{
			JSONObject data = new JSONObject(response.ToString());
			// resultCode is sent as a string and must parse as an int before it can be compared.
			int result_code = int.Parse (data.GetField("resultCode").str);
			if(result_code == 1)
			{
				if (Application.loadedLevelName == "GameScene")
					TagMgr.GameUIMgr.GetGold ();
				else TagMgr.MainUIMgr.GetGold ();
			}
			else
			{
				if (Application.loadedLevelName == "GameScene")
				{
					// The wait popup is popped and destroyed, and its static state is reset to
					// None, before the new popup is created.
					GameObject.DestroyObject((GameObject)TagMgr.GameUIMgr.waitPopup.Pop ());
					WaitPopup.state = WaitPopup.STATE.None;
					TagMgr.GameUIMgr.CreatePopup (17);
				}
				else
				{
					GameObject.DestroyObject((GameObject)TagMgr.MainUIMgr.waitPopup.Pop ());
					WaitPopup.state = WaitPopup.STATE.None;
					TagMgr.MainUIMgr.CreatePopup (17);
				}
			}
			this.result = data.ToString();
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
