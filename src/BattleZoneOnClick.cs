/*
 * Item entry tied to Pause.idx: Start shows its consumable price and icon, a click makes it the
 * selection and refreshes the pause text, and LateUpdate lets only the selected entry's color
 * tween visibly run.
 */
using UnityEngine;

public class BattleZoneOnClick : MonoBehaviour
{
	public int idx;
	public UISprite		gmImg;
	public UILabel		gmValue;
	private UISprite	sprite;
	private Color		color;
	
	private TweenColor	tweenColor;
	private Color		from;
	private Color		to;
	
	void Start ()
	{
		sprite = this.gameObject.GetComponent<UISprite>();
		color = sprite.color;
		tweenColor = this.gameObject.GetComponent<TweenColor>();
		from = tweenColor.from;
		to = tweenColor.to;
		
		string cashImg = "CM_img_cash";
		string missionImg = "CM_img_mission";
		// A positive gold price is shown with the cash icon; otherwise PriceM is shown with the
		// mission icon.
		if(0 < TableMgr.item_consumable[idx].PriceGold)
		{
			gmValue.text = TableMgr.item_consumable[idx].PriceGold.ToString("#,###");
			gmImg.spriteName = cashImg;
		}
		else
		{
			gmValue.text = TableMgr.item_consumable[idx].PriceM.ToString("#,###");
			gmImg.spriteName = missionImg;
		}
	}
	
	void LateUpdate ()
	{
		if(Pause.idx == idx)
		{
			tweenColor.from = from;
			tweenColor.to = to;
		}
		else
		{
			// Unselected entries tween from their start color to itself, so nothing visibly
			// changes.
			tweenColor.from = color;
			tweenColor.to = color;
		}
	}
	
	void OnClick()
    {
		Pause.idx = idx;
		TagMgr.Pause.TextUpdate();
		UnityEngine.Debug.Log("Pause.idx : " + Pause.idx);
	}
}
