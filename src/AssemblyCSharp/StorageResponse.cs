using System;
using com.shephertz.app42.paas.sdk.csharp;

namespace AssemblyCSharp
{
		/// <summary>
		/// Answer that only reports its status: a storage update whose reply nobody reads (HeartTimerMgr.HeartTimerAdd), and the base of the other status-only answers.
		/// </summary>
		public class StorageResponse : App42CallBack
		{
				private int appErrorCode = Constant.STATUS_WATEING;

				public StorageResponse ()
				{
				}

				public void OnSuccess (object obj)
				{
						appErrorCode = Constant.STATUS_SUCCESS;
				}

				public void OnException (Exception e)
				{
						App42Exception ex = (App42Exception)e;
						appErrorCode = ex.GetAppErrorCode ();
				}

				public int getAttErrorCode ()
				{
						return appErrorCode;
				}
		}
}
