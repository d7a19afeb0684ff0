using System;
using com.shephertz.app42.paas.sdk.csharp;

namespace AssemblyCSharp
{
		/// <summary>
		/// Answer that only reports its status: a storage update whose reply nobody reads (HeartTimerMgr.HeartTimerAdd), and the base of the other status-only answers.
		/// </summary>
		public class StorageResponse : App42CallBack
		{
				private int httpErrorCode;
				private string result = string.Empty;
				private int appErrorCode = Constant.STATUS_WATEING;

				public StorageResponse ()
				{
				}

				public void OnSuccess (object obj)
				{
						result = obj.ToString ();
						appErrorCode = Constant.STATUS_SUCCESS;
				}

				public void OnException (Exception e)
				{
						result = e.ToString ();
						App42Exception ex = (App42Exception)e;
						httpErrorCode = ex.GetHttpErrorCode ();
						appErrorCode = ex.GetAppErrorCode ();
				}

				public string getResult ()
				{
						return result;
				}

				public int getHttpErrorCode ()
				{
						return httpErrorCode;
				}

				public int getAttErrorCode ()
				{
						return appErrorCode;
				}
		}
}
