/*
 * Each frame it sets the ranking title and three tab captions from the text table.
 */
using UnityEngine;

public class Rank : MonoBehaviour {

	public UILabel RankLabel = null;
	public UILabel Rank1Lable = null;
	public UILabel Rank2Lable = null;
	public UILabel Rank3Lable = null;

	void LateUpdate () {
		
		RankLabel.text = TableMgr.Text_UIGetText(37);
		
		Rank1Lable.text = TableMgr.Text_UIGetText(39);
		Rank2Lable.text = TableMgr.Text_UIGetText(40);
		Rank3Lable.text = TableMgr.Text_UIGetText(41);
	}
}
