using System;
using System.Collections.Generic;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.upload;

namespace AssemblyCSharp
{
		/// <summary>
		/// Answer to an UploadService call; getUrl is the address of the stored file.
		/// </summary>
		public class UploadResponse : App42CallBack
		{
				private int httpErrorCode;
				private string result = string.Empty;
				private string url = string.Empty;
				private int appErrorCode = Constant.STATUS_WATEING;

				public UploadResponse ()
				{
				}

				public void OnSuccess (object obj)
				{
						result = obj.ToString ();
						if (obj is Upload) {
								IList<Upload.File> fileList = ((Upload)obj).GetFileList ();
								if (fileList.Count > 0)
										url = fileList [0].GetUrl ();
						}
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

				public string getUrl ()
				{
						return url;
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
