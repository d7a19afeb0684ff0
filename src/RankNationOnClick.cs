/*
 * Holds one row of the nation ranking list. Init clears the row, SetText fills it, and every
 * widget is checked for null before use, so a row prefab may leave any of them unassigned.
 */
using UnityEngine;

public class RankNationOnClick : MonoBehaviour {

	// nickname index
	public int idx = 0;
	// ranking
	public UILabel ranking = null;	
	public UILabel nationLable = null;
	public UISprite nationSprite = null;
	// score
	public UILabel score = null;	
	// star		
	public UISprite star = null;		
	
	// click
	void OnClick() {
	}
	
	public void Init()
	{
		if(null != ranking)
			ranking.text = string.Empty;
		if(null != nationLable)
			nationLable.text = string.Empty;
		if(null != nationSprite)
			nationSprite.spriteName = string.Empty;
		if(null != score)
			score.text = string.Empty;
		if(null != star)
			star.enabled = false;
		return;
	}
	/// <summary>
	/// A num of 0 formats as an empty ranking text, while a score of 0 is written as "0". The
	/// nation string is used both as the label text and as the sprite name.
	/// </summary>
	public void SetText(string nation, double sc, int num)
	{
		
		if(null != star)
			star.enabled = true;
		if(null != ranking)
			ranking.text = num.ToString("#,###");
		
		if(null != score) {	
			if(0 != sc)
				score.text = sc.ToString("#,###");
			else
				score.text = sc.ToString();			
		}
		
		if(null != nationLable)
			nationLable.text = nation;
		if(null != nationSprite)
			nationSprite.spriteName = nation;
		
		return;
	}
}
