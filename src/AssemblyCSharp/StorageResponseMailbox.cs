/*
 * Handles a mailbox storage response by logging each document and keeping only its id, in
 * Constant.Instance.docidMailbox, without storing any content. Success is set only for Storage
 * responses, and errors record the HTTP and app codes.
 */
using UnityEngine;
using System;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.storage;
using System.Collections.Generic;

namespace AssemblyCSharp
{
		public class StorageResponseMailbox : App42CallBack
		{
		
				private int httpErrorCode;
				private string result = string.Empty;
				private int appErrorCode = Constant.STATUS_WATEING;
		
				public StorageResponseMailbox ()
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

										// This writes a field separate from docId, so the user
										// document id on Constant is left untouched. With zero
										// documents, docidMailbox keeps its previous value.
										Constant.Instance.docidMailbox = jsonDocArrayList [i].GetDocId ();
						
								}
								// result was set from obj.ToString() at the start, so the whole
								// response is logged once after the per-document lines.
								Debug.Log (result);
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
