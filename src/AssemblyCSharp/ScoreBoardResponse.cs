/*
 * Receivers for App42 leaderboard requests that write the returned scores straight into the
 * ranking screens reached through TagMgr. Four classes implement App42CallBack: two fill the
 * player's own rank labels, and two fill a list of rank rows, each pair split between RankingCtl
 * and RankingNationMyCtl. The SDK calls either OnSuccess or OnException, and the caller can then
 * poll getAttErrorCode, getHttpErrorCode and getResult. Each instance keeps its own status, so a
 * fresh instance is needed for each request.
 */
using System;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.game;
using System.Collections;
using System.Collections.Generic;
using AssemblyCSharp;

namespace AssemblyCSharp
{
 	/// <summary>
 	/// Shows the current player's own rank, score and nickname in the three "my" labels of
 	/// TagMgr.RankingCtl.
 	/// </summary>
 	public class ScoreBoardResponseMyRank : App42CallBack
        {
                private int httpErrorCode;
                string result = string.Empty;
                /// <summary>
                /// Starts at STATUS_WATEING and stays there until a callback sets it, so a caller
                /// polling getAttErrorCode can tell a pending request from a finished one.
                /// </summary>
                private int appErrorCode = Constant.STATUS_WATEING;
                public ScoreBoardResponseMyRank(){}       
                /// <summary>
                /// Anything other than a Game leaves every field and label untouched, and the
                /// status stays at STATUS_WATEING.
                /// </summary>
                public void OnSuccess(object obj)
                {
                        if(obj is Game)
                        {
                                Game game = (Game)obj;
                                result = game.ToString();
                                if(game.GetScoreList() != null)
                                {
                                        IList<Game.Score> scorelist = game.GetScoreList();

                                        // Every entry writes the same three labels, so the last
                                        // score in the list is the one left on screen, and an
                                        // empty list changes no label.
                                        for(int i=0; i<scorelist.Count; i++)
                                        {
                                                TagMgr.RankingCtl.myRank.text = scorelist [i].GetRank();
                                                // The custom format adds group separators, so
                                                // 1234567 shows as "1,234,567"; with only #
                                                // placeholders, a value of zero formats as an empty
                                                // string.
                                                TagMgr.RankingCtl.myScore.text ="" + scorelist [i].GetValue().ToString("#,###");
                                                TagMgr.RankingCtl.myNickName.text = AssemblyCSharp.Constant.Instance.userNick;
                                        }
                                }
                        // Success is set even when the score list is null, as long as the result
                        // was a Game.
                        appErrorCode = Constant.STATUS_SUCCESS;                
                        }
                }         

                /// <summary>
                /// Keeps the exception text and both error codes for later polling; appErrorCode is
                /// replaced by the SDK's code, so it no longer reads STATUS_WATEING.
                /// </summary>
                public void OnException(Exception e)
                {
                        result = e.ToString();
                        App42Exception ex =(App42Exception)e;
                        httpErrorCode = ex.GetHttpErrorCode();
                        appErrorCode=ex.GetAppErrorCode();
                }

                public string getResult()
                {
                        return result;
                }

                public int getHttpErrorCode()
                {
                        return httpErrorCode;
                }

                /// <summary>
                /// Returns appErrorCode: STATUS_WATEING before any callback, STATUS_SUCCESS after a
                /// Game result, or the App42 code after an exception.
                /// </summary>
                public int getAttErrorCode()
                {
                        return appErrorCode;
                }
        }
   	/// <summary>
   	/// Fills the list rows of TagMgr.RankingCtl, one row per score returned.
   	/// </summary>
   	public class ScoreBoardResponseAllRank : App42CallBack
        {
                private int httpErrorCode;
                string result = string.Empty;
                private int appErrorCode = Constant.STATUS_WATEING;

                public ScoreBoardResponseAllRank(){}

                public void OnSuccess(object obj)
                {
                        // Clears the rows before the type check, so they are reset even when the
                        // result is not a Game.
                        TagMgr.RankingCtl.InitRankOnClick();
                        if(obj is Game)
                        {
                                Game game = (Game)obj;
                                // Row i gets score i, so the number of scores must not exceed the
                                // length of rankOnClick, and each score needs at least one JSON
                                // doc because only element 0 is read.
                                for(int i=0;i<game.GetScoreList().Count;i++){
                                   
                                        // The third argument is the 1-based position, so the first
                                        // score in the list is shown as rank 1.
                                        TagMgr.RankingCtl.rankOnClick[i].SetText(new JSONObject(game.GetScoreList() [i].GetJsonDocList()[0].GetJsonDoc(),-2,false,false),game.GetScoreList() [i].GetValue(),i+1);
                                }
                                
                                appErrorCode = Constant.STATUS_SUCCESS;
                        }
                }


                public void OnException(Exception e)
                {
                        result = e.ToString();
                        App42Exception ex =(App42Exception) e;
                        httpErrorCode = ex.GetHttpErrorCode();
                        appErrorCode=ex.GetAppErrorCode();
                }

                public string getResult()
                {
                        return result;
                }

                public int getHttpErrorCode()
                {
                        return httpErrorCode;
                }

                public int getAttErrorCode()
                {
                        return appErrorCode;
                }
        }
     
 /// <summary>
 /// Works like ScoreBoardResponseAllRank, but fills the rows of TagMgr.RankingNationMyCtl.
 /// </summary>
 public class ScoreBoardResponseContryRank : App42CallBack
        {
                private int httpErrorCode;
                string result = string.Empty;
                private int appErrorCode = Constant.STATUS_WATEING;

                public ScoreBoardResponseContryRank() { }

                public void OnSuccess(object obj)
                {
                        TagMgr.RankingNationMyCtl.InitRankOnClick();

                        if(obj is Game)
                        {
                                Game game = (Game)obj;
                                // Has the same limits as the other row filler: no more scores than
                                // rows, and at least one JSON doc per score.
                                for(int i=0;i<game.GetScoreList().Count;i++){

                                        TagMgr.RankingNationMyCtl.rankOnClick[i].SetText(new JSONObject(game.GetScoreList() [i].GetJsonDocList()[0].GetJsonDoc(),-2,false,false),game.GetScoreList() [i].GetValue(),i+1);
                                }

                                appErrorCode = Constant.STATUS_SUCCESS;
                        }
                }


                public void OnException(Exception e)
                {
                        result = e.ToString();
                        App42Exception ex =(App42Exception) e;
                        httpErrorCode = ex.GetHttpErrorCode();
                        appErrorCode=ex.GetAppErrorCode();
                }

                public string getResult()
                {
                        return result;
                }

                public int getHttpErrorCode()
                {
                        return httpErrorCode;
                }

                public int getAttErrorCode()
                {
                        return appErrorCode;
                }
        }

 /// <summary>
 /// Works like ScoreBoardResponseMyRank, but writes the own-rank labels of
 /// TagMgr.RankingNationMyCtl.
 /// </summary>
 public class ScoreBoardResponseContryMyRank : App42CallBack
        {
                private int httpErrorCode;
                string result = string.Empty;
                private int appErrorCode = Constant.STATUS_WATEING;

                public ScoreBoardResponseContryMyRank(){}
                public void OnSuccess(object obj)
                {
                        if(obj is Game)
                        {
                                Game game = (Game)obj;
                                result = game.ToString();
                                if(game.GetScoreList() != null)
                                {
                                        IList<Game.Score> scorelist = game.GetScoreList();

                                        // As in the other own-rank class, each entry overwrites
                                        // the labels, so the last score wins.
                                        for(int i=0; i<scorelist.Count; i++)
                                        {
                                                TagMgr.RankingNationMyCtl.myRank.text = scorelist [i].GetRank();
                                                TagMgr.RankingNationMyCtl.myScore.text ="" + scorelist [i].GetValue().ToString("#,###");
                                                TagMgr.RankingNationMyCtl.myNickName.text = AssemblyCSharp.Constant.Instance.userNick;
                                        }
                                }
                                appErrorCode = Constant.STATUS_SUCCESS;                
                        }
                }         

                public void OnException(Exception e)
                {
                        result = e.ToString();
                        App42Exception ex =(App42Exception)e;
                        httpErrorCode = ex.GetHttpErrorCode();
                        appErrorCode=ex.GetAppErrorCode();
                }

                public string getResult()
                {
                        return result;
                }

                public int getHttpErrorCode()
                {
                        return httpErrorCode;
                }

                public int getAttErrorCode()
                {
                        return appErrorCode;
                }
        }


}
