/*
 * Fills the country ranking screen from a storage response. Each document carries an entry count
 * under "CNT" plus numbered "Lan" and "score" fields. The first three entries go to dedicated
 * widgets, each with a flag sprite, a name label and a score label, and later entries go to list
 * rows. Success is set after parsing whatever the response type, and errors record the HTTP and
 * app codes.
 */
using UnityEngine;
using System;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.storage;
using System.Collections.Generic;

namespace AssemblyCSharp
{
		public class StorageResponseNationRank : App42CallBack
		{
				private int httpErrorCode;
				private string result = string.Empty;
				private int appErrorCode = Constant.STATUS_WATEING;
		
				public StorageResponseNationRank ()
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
										for (int j = 0; j < count; j++) {
												// The same language value serves as both the sprite
												// name and the displayed name.
												string l = jsonObj.GetField("Lan"+j).str;									
												double s =double.Parse(jsonObj.GetField ("score" + j).str);

												// All three branches for j of 0, 1 and 2 do the same
												// work indexed by j. From j of 3 upward the row
												// index shifts down by three, so entry 3 lands in
												// rankOnClick[0] and is shown as rank 4.
												if(j==0){
													TagMgr.RankingNationCtl.nation[j].spriteName = l;
													TagMgr.RankingNationCtl.name[j].text = l;
													// The "#,###" format groups thousands and drops the
													// fraction, so 1234567.6 shows as "1,234,568" under
													// comma grouping, while a score of 0 formats as an
													// empty string.
													TagMgr.RankingNationCtl.score[j].text = s.ToString("#,###");
												}else if(j==1){
													TagMgr.RankingNationCtl.nation[j].spriteName = l;
													TagMgr.RankingNationCtl.name[j].text = l;
													TagMgr.RankingNationCtl.score[j].text = s.ToString("#,###");
												}else if(j==2){
													TagMgr.RankingNationCtl.nation[j].spriteName = l;
													TagMgr.RankingNationCtl.name[j].text = l;
													TagMgr.RankingNationCtl.score[j].text = s.ToString("#,###");
												}else{
													TagMgr.RankingNationCtl.rankOnClick[j-3].SetText(l ,s ,j+1);
												}
										}	
										
										// Logs the raw document after all its entries have been
										// placed.
										Debug.Log(jsonDocArrayList [i].GetJsonDoc());
								}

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
