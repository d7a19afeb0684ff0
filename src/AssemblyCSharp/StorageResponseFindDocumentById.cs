/*
 * Handles a lookup response by logging each returned document and copying its id and JSON into the
 * shared Constant instance. When several documents come back, each pass overwrites the last, so
 * the final document's id and user string are the ones kept. OnException records the HTTP and app
 * error codes from the exception instead.
 */
using UnityEngine;
using System;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.storage;
using System.Collections.Generic;

namespace AssemblyCSharp
{
		public class StorageResponseFindDocumentById : App42CallBack
		{
		
				private int httpErrorCode;
				private string result = string.Empty;
				private int appErrorCode = Constant.STATUS_WATEING;
		
				public StorageResponseFindDocumentById ()
				{
			
				}
		
				public void OnSuccess (object obj)
				{
						result = obj.ToString ();
			
						if (obj is Storage) {
								Storage storageObj = (Storage)obj;
								Debug.Log ("Storage Response : " + storageObj);
				
								IList<Storage.JSONDocument> jsonDocArrayList = storageObj.GetJsonDocList (); 
				
								for (int i = 0; i < storageObj.GetJsonDocList ().Count; i++) {
										Debug.Log ("ObjectId is : " + jsonDocArrayList [i].GetDocId ());
										Debug.Log ("jsonDoc is : " + jsonDocArrayList [i].GetJsonDoc ());
					
										// With no documents the loop does not run, and docId and
										// the user string keep whatever values they held before.
										Constant.Instance.docId = jsonDocArrayList [i].GetDocId ();

										Constant.Instance.SetUserStr (jsonDocArrayList [i].GetJsonDoc ());
										Debug.Log (Constant.Instance.GetUser ());
					
								}
								// This is inside the type check, so a response that is not a
								// Storage object leaves the status at waiting and a poller never
								// sees success.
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
