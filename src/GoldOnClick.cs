/*
 * Shop entry for one gold exchange row `idx`. It shows that row's gold amount once at start and
 * refreshes a localized label every frame. On click it stores `idx` in `StoreCtl`, opens a wait
 * popup in the gold state on the current scene's UI manager, and then either grants gold directly
 * (debug builds) or consumes the billing product.
 */
using UnityEngine;

public class GoldOnClick : MonoBehaviour {
	public int idx;
	public UILabel usd, g;

	
	// Use this for initialization
	void Start () {
		// The "#,###" format groups thousands, so 12000 shows as 12,000, while a gold value of 0
		// shows as an empty string.
		g.text = TableMgr.item_consumable[TableMgr.shop_exchange[idx].ItemIndex].Gold.ToString("#,###");
	}
	
	// Update is called once per frame
	void LateUpdate () {
		usd.text = TableMgr.Text_UIGetText(106);
	}
	
	
	void OnClick() {
		StoreCtl.selectidx = idx;
		if (Debug.isDebugBuild) {
			Debug.Log("StoreCtl.selectidx : " + StoreCtl.selectidx);
			if (Application.loadedLevelName == "GameScene") {
				TagMgr.GameUIMgr.CreateWaitPopup();
				WaitPopup.state = WaitPopup.STATE.Gold;
				TagMgr.GameUIMgr.GetGold();
			}
			else {
				TagMgr.MainUIMgr.CreateWaitPopup();
				WaitPopup.state = WaitPopup.STATE.Gold;
				TagMgr.MainUIMgr.GetGold();
			}
		}
		else {
			if (Application.loadedLevelName == "GameScene") {
				TagMgr.GameUIMgr.CreateWaitPopup();
				WaitPopup.state = WaitPopup.STATE.Gold;
			}
			else {
				TagMgr.MainUIMgr.CreateWaitPopup();
				WaitPopup.state = WaitPopup.STATE.Gold;
			}
			TagMgr.MyGoogleIABEventListener.consumeProduct();
		}
	}

	
}
