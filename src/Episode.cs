/*
 * Fills four episode-screen labels from UI text table entries, rewriting them every frame in
 * LateUpdate.
 */
using UnityEngine;

public class Episode : MonoBehaviour {

  public UILabel episodeLable;
  public UILabel episodeSelectLable;
  public UILabel customMissionsLable;
  public UILabel getFreeGoldLable;

  void LateUpdate(){
    episodeLable.text = TableMgr.Text_UIGetText (10);
    episodeSelectLable.text = TableMgr.Text_UIGetText (11);
    customMissionsLable.text = TableMgr.Text_UIGetText (22);
    getFreeGoldLable.text = TableMgr.Text_UIGetText (17);
  }

}
