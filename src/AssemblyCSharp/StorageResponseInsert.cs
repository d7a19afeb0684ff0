/*
 * Completes a storage insert by saving each returned document's id and JSON into the shared
 * Constant instance and then marking success. The error callback records the HTTP and app codes
 * instead. getAttErrorCode holds the waiting status until one of the callbacks has run.
 */
using UnityEngine;
using System;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.storage;
using System.Collections.Generic;

namespace AssemblyCSharp
{
		public class StorageResponseInsert : App42CallBack
		{
		
				private int httpErrorCode;
				private string result = string.Empty;
				private int appErrorCode = Constant.STATUS_WATEING;
		
				public StorageResponseInsert ()
				{
			
				}
		
				public void OnSuccess (object obj)
				{
						result = obj.ToString ();
						if (obj is Storage) {
								Storage storage = (Storage)obj;
								IList<Storage.JSONDocument> jsonDocArrayList = storage.GetJsonDocList (); 
								for (int i = 0; i < storage.GetJsonDocList ().Count; i++) {
										// If several documents come back, each pass overwrites the
										// last, leaving the final document's id and JSON.
										Constant.Instance.docId = jsonDocArrayList [i].GetDocId ();
										Constant.Instance.SetUserStr (jsonDocArrayList [i].GetJsonDoc ());
								}	
						}
			
						// This is set outside the type check, so success is reported even when no
						// document was returned.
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
