/*
 * Drives one shop list button for shop index idx: it pulses through TweenColor only while
 * selected, shows the purchase mark when the owned string has 'O' at the plane's fighter index,
 * and on click sets the shared selection. Press state goes to StoreCtl.isPress so StorePivot
 * ignores drags while a button is held.
 */
using UnityEngine;
using AssemblyCSharp;

public class StoreOnClick : MonoBehaviour
{
	public int idx;

	private UISprite sprite;
	private Color color;
	private TweenColor tweenColor;
	private Color from;
	private Color to;

	public UITexture plaen;
	public GameObject purch;

	void Awake()
	{
		sprite = gameObject.GetComponent<UISprite>();
		// The base color and tween endpoints are kept so LateUpdate can switch between pulsing and
		// a flat tween of the base color.
		color = sprite.color;
		tweenColor = gameObject.GetComponent<TweenColor>();
		from = tweenColor.from;
		to = tweenColor.to;
	}

	void Start()
	{
		StoreUpdate(); 
	}

	private void StoreUpdate()
	{
		plaen.mainTexture = TagMgr.Store.GetPlaneImg(idx);
		int planeIdx = TableMgr.shop_fighter[idx].FighterIndex;
		if (Constant.Instance.userAirplaneIdx[planeIdx] == 'O')
		{
			purch.SetActive(true);
		}
		else
		{
			purch.SetActive(false);
		}
	}

	void LateUpdate()
	{
		if (StoreCtl.selectidx == idx)
		{
			tweenColor.from = from;
			tweenColor.to = to;
		}
		else
		{
			tweenColor.from = color;
			tweenColor.to = color;
		}
		StoreUpdate();
	}

	private void OnPress(bool isDown)
	{
		StoreCtl.isPress = isDown;
	}

	private void OnClick()
	{
		if (StoreCtl.selectidx != idx)
		{
			// The viewer's rotation is reset only when the selection actually changes.
			TagMgr.StorePivot.InitRot();
		}
		StoreCtl.selectidx = idx;
	}
}
