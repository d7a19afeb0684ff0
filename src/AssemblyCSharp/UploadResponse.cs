/*
 * Keeps the address of an uploaded file. On success with an Upload answer, url takes the first
 * file's URL, and the status becomes success with any answer. A failure stores the App42 error
 * code.
 */
using System;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.upload;

namespace AssemblyCSharp
{
		/// <summary>
		/// Answer to an UploadService call; getUrl is the address of the stored file.
		/// </summary>
		public class UploadResponse : App42CallBack
		{
				private string url = string.Empty;
				private int appErrorCode = Constant.STATUS_WATEING;

				public UploadResponse ()
				{
				}

				public void OnSuccess (object obj)
				{
						// Any other answer leaves url empty while still reporting success.
						if (obj is Upload)
								url = ((Upload)obj).GetFileList () [0].GetUrl ();
						appErrorCode = Constant.STATUS_SUCCESS;
				}

				public void OnException (Exception e)
				{
						App42Exception ex = (App42Exception)e;
						appErrorCode = ex.GetAppErrorCode ();
				}

				public string getUrl ()
				{
						return url;
				}

				public int getAttErrorCode ()
				{
						return appErrorCode;
				}
		}
}
