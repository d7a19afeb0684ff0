/*
 * Turns a storage query response into rows of the per-language ranking panel and then marks the
 * call as done. Each returned document holds an entry count under "CNT" and numbered "nick" and
 * "score" fields. The caller polls getAttErrorCode, which reads as waiting until OnSuccess or
 * OnException has run.
 */
using UnityEngine;
using System;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.storage;
using System.Collections.Generic;

namespace AssemblyCSharp
{
		public class StorageResponseContryRank : App42CallBack
		{
				private int httpErrorCode;
				private string result = string.Empty;
				/// <summary>
				/// Starts at the waiting status so that a poller can tell no callback has arrived
				/// yet.
				/// </summary>
				private int appErrorCode = Constant.STATUS_WATEING;
		
				public StorageResponseContryRank ()
				{
			
				}
		
				public void OnSuccess (object obj)
				{
						result = obj.ToString ();
						if (obj is Storage) {
								Storage storage = (Storage)obj;
								IList<Storage.JSONDocument> jsonDocArrayList = storage.GetJsonDocList (); 
								for (int i = 0; i < storage.GetJsonDocList ().Count; i++) {
										JSONObject jsonObj = new JSONObject (jsonDocArrayList [i].GetJsonDoc());
										//countを取得
										int count = int.Parse (jsonObj.GetField ("CNT").str); 
										// Entry j fills row j with rank j+1, so a CNT of "5"
										// writes rows 0 to 4 as ranks 1 to 5, all tagged with the
										// user's current language.
										for (int j = 0; j < count; j++) {
												string n = jsonObj.GetField ("nick" + j).str;
												double s = double.Parse (jsonObj.GetField ("score" + j).str);
												TagMgr.RankingNationMyCtl.rankOnClick [j].SetText(j+1,s ,n ,Constant.Instance.userLan);
										}	
								}

						}
					
						// This sits outside the type check, so any successful response counts as
						// success.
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
