using System;
using com.shephertz.app42.paas.sdk.csharp;

namespace AssemblyCSharp
{
		/// <summary>
		/// Answer to TimerService.StartTimer / IsTimerActive of one heart timer; one class per timer keeps the five replies apart.
		/// </summary>
		public class TimerResponseTimer1 : App42CallBack
		{
				private int httpErrorCode;
				private string result = string.Empty;
				private int appErrorCode = Constant.STATUS_WATEING;

				public TimerResponseTimer1 ()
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

		public class TimerResponseTimer2 : TimerResponseTimer1
		{
		}

		public class TimerResponseTimer3 : TimerResponseTimer1
		{
		}

		public class TimerResponseTimer4 : TimerResponseTimer1
		{
		}

		public class TimerResponseTimer5 : TimerResponseTimer1
		{
		}
}
