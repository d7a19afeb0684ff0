/*
 * Shows the player's own entry on the nation score board. A successful Game answer is kept as JSON
 * text in result, and its scores are written to the rank, score and nickname labels of
 * TagMgr.RankingNationCtl. appErrorCode then moves from STATUS_WATEING to success. A failure
 * stores the exception text and the App42 error code instead. Callers poll getAttErrorCode and
 * read getResult once it has left the waiting value.
 */
using System;
using System.Collections.Generic;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.game;

namespace AssemblyCSharp
{
 /// <summary>
 /// Own rank on the nation board: same flow as ScoreBoardResponseMyRank, but fills RankingNationCtl.
 /// </summary>
 public class ScoreBoardResponseNationMyRank : App42CallBack
        {
                string result = string.Empty;
                /// <summary>
                /// Stays STATUS_WATEING until a callback arrives; an answer that is not a Game
                /// never changes it.
                /// </summary>
                private int appErrorCode = Constant.STATUS_WATEING;

                public ScoreBoardResponseNationMyRank(){}
                public void OnSuccess(object obj)
                {
                        if(obj is Game)
                        {
                                Game game = (Game)obj;
                                result = game.ToString();
                                if(game.GetScoreList() != null)
                                {
                                        IList<Game.Score> scorelist = game.GetScoreList();

                                        // Each entry overwrites the same labels, so with several
                                        // scores the last one is the one shown.
                                        for(int i=0; i<scorelist.Count; i++)
                                        {
                                                TagMgr.RankingNationCtl.myRank.text = scorelist [i].GetRank();
                                                // The format adds group separators, so 1234567 shows
                                                // as 1,234,567.
                                                TagMgr.RankingNationCtl.myScore.text ="" + scorelist [i].GetValue().ToString("#,###");
                                                if(null != TagMgr.RankingNationCtl.myNickName)
                                                        TagMgr.RankingNationCtl.myNickName.text = AssemblyCSharp.Constant.Instance.userNick;
                                        }
                                }
                                appErrorCode = Constant.STATUS_SUCCESS;
                        }
                }

                public void OnException(Exception e)
                {
                        result = e.ToString();
                        App42Exception ex =(App42Exception)e;
                        appErrorCode=ex.GetAppErrorCode();
                }

                public string getResult()
                {
                        return result;
                }

                public int getAttErrorCode()
                {
                        return appErrorCode;
                }
        }
}
