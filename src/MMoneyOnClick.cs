using UnityEngine;

/// M pack button in the store's UIGrid_M: exchanges gold for the M of shop_exchange row idx + 6.
public class MMoneyOnClick : MonoBehaviour {
	public int idx;
	public UILabel m, g;

	void Start () {
		m.text = TableMgr.item_consumable[TableMgr.shop_exchange[idx + 6].ItemIndex].Mmoney.ToString("#,###");
		g.text = TableMgr.shop_exchange[idx + 6].Price_Gold.ToString("#,###");
	}

	void OnClick() {
		// Set before GetMMoney runs, as GoldOnClick does, so it reads the chosen pack.
		StoreCtl.selectidx = idx;
		if (Application.loadedLevelName == "GameScene")
			TagMgr.GameUIMgr.GetMMoney();
		else
			TagMgr.MainUIMgr.GetMMoney();
	}
}
