/*
 * Stores the outcome of a key-value document search in the shared Constant instance: for each
 * returned document it overwrites docId and the user string, so the last document wins. Success is
 * recorded only for Storage responses, and errors record the HTTP and app codes. Callers read the
 * outcome through getResult and the two code getters.
 */
using UnityEngine;
using System;
using System.Collections;
using com.shephertz.app42.paas.sdk.csharp.storage;
using com.shephertz.app42.paas.sdk.csharp;
using System.Collections.Generic;

/* Call back done of storage- OnSuccess()/OnException()*/

namespace AssemblyCSharp
{
		public class StorageResponseFindDocumentKeyValue : App42CallBack
		{
		
				private int httpErrorCode;
				private string result = string.Empty;
				private int appErrorCode = Constant.STATUS_WATEING;
		
				public StorageResponseFindDocumentKeyValue ()
				{
			
				}
		
				public void OnSuccess (object obj)
				{
						result = obj.ToString ();
			
						if (obj is Storage) {
								Storage storageObj = (Storage)obj;
				
								IList<Storage.JSONDocument> jsonDocArrayList = storageObj.GetJsonDocList (); 
				
								for (int i = 0; i < storageObj.GetJsonDocList ().Count; i++) {					
										// With an empty document list nothing here runs, but the
										// status below still becomes success while the earlier
										// docId and user string stay in place.
										Constant.Instance.docId = jsonDocArrayList [i].GetDocId ();	
					
										Constant.Instance.SetUserStr (jsonDocArrayList [i].GetJsonDoc ());

								}
								appErrorCode = Constant.STATUS_SUCCESS;
						}
			
			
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
