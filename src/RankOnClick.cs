/*
 * Holds one row of the player ranking list, showing rank, nickname, score and nation flag. Unlike
 * RankNationOnClick, every widget field must be assigned, because none is checked for null.
 */
using UnityEngine;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.storage;
using AssemblyCSharp;

public class RankOnClick : MonoBehaviour {

	// nickname index
	public int idx = 0;
	// ranking
	public UILabel ranking = null;	
	public UILabel nationLable = null;
	public UISprite nationSprite = null;
	// name
	public UILabel name = null;
	// score
	public UILabel score = null;	
	// star		
	public UISprite star = null;		
	
	// click
	void OnClick() {
	}
	
	public void Init()
	{
		ranking.text = string.Empty;
		nationLable.text = string.Empty;
		nationSprite.spriteName = string.Empty;
		name.text = string.Empty;
		score.text = string.Empty;
		star.enabled = false;
		return;
	}
	/// <summary>
	/// Reads the nickname and nation from the JSON fields named by userNickKey and userLanKey. The
	/// flag sprite is looked up by the same string the nation label shows.
	/// </summary>
	public void SetText(JSONObject json, double sc, int num)
	{
		
		star.enabled = true;
		
		ranking.text = num.ToString("#,###");
		
		name.text = json.GetField(Constant.Instance.userNickKey).str;
		
		// "#,###" would leave 0 blank, so zero is written with plain ToString; 2500 becomes
		// "2,500".
		if(0 != sc)
			score.text = sc.ToString("#,###");
		else
			score.text = sc.ToString();
		
		nationLable.text = json.GetField(Constant.Instance.userLanKey).str;
		nationSprite.spriteName = nationLable.text;
		return;
	}
	
	/// <summary>
	/// Does the same as the JSON overload, but takes nick and lan directly.
	/// </summary>
	public void SetText(int num, double sc, string nick, string lan)
	{
		
		star.enabled = true;
		
		ranking.text = num.ToString("#,###");
		
		name.text = nick;
		
		if(0 != sc)
			score.text = sc.ToString("#,###");
		else
			score.text = sc.ToString();
		
		nationLable.text = lan;
		nationSprite.spriteName = nationLable.text;
		return;
	}
}
