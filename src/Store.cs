/*
 * Fills the store panel with price, stats and camp badge for the shop entry at StoreCtl.selectidx,
 * rereading it every LateUpdate so a new selection shows on the next frame. GoInfo and GoStore
 * swap between the list and the info popup, and GetPlaneImg finds a plane texture by its icon
 * name.
 */
using UnityEngine;
using AssemblyCSharp;

public class Store : MonoBehaviour
{
	public UILabel	name;
	public UILabel	hp;
	public UILabel	MaxSpeed;
	public UILabel	TurnRate;
	public UILabel	avoidance;
	public UILabel	price;
	public UISprite	M;
	public UISprite	G;
	public UISprite CampA;
	public UISprite CampC;
	public GameObject	store;
	public GameObject	store_info_popup;
	public Texture[] planes;
	
	public UILabel storeLable;
	public UILabel buyLable;

	void Awake()
	{
		TagMgr.Store = this;
	}

	void Start()
	{
		TagMgr.Store = this;
		UpdateInof();
	}

	public void UpdateInof()
	{
		// A positive gold price wins; otherwise the M price is shown. "#,###" renders 1234567 as
		// "1,234,567" and 0 as an empty string.
		if (TableMgr.shop_fighter[StoreCtl.selectidx].Price_Gold > 0)
		{
			G.gameObject.SetActive(true);
			M.gameObject.SetActive(false);
			price.text = TableMgr.shop_fighter[StoreCtl.selectidx].Price_Gold.ToString("#,###");
		}
		else
		{
			G.gameObject.SetActive(false);
			M.gameObject.SetActive(true);
			price.text = TableMgr.shop_fighter[StoreCtl.selectidx].Price_M.ToString("#,###");
		}

		// The shop entry points at a row of the fighter table, and all stats come from that row.
		int idx = TableMgr.shop_fighter[StoreCtl.selectidx].FighterIndex;
		name.text = TableMgr.fighter[idx].Model;
		hp.text = TableMgr.fighter[idx].HP.ToString("#,###");
		MaxSpeed.text = TableMgr.fighter[idx].TopSpeedUI.ToString("#,###")+ " km";
		TurnRate.text = TableMgr.fighter[idx].TurnRate.ToString("#,###");
		// Group 1 shows CampA, group 2 shows CampC; any other value leaves both badges as they
		// were.
		if (TableMgr.shop_fighter[StoreCtl.selectidx].Group == 1)
		{
			CampA.gameObject.SetActive(true);
			CampC.gameObject.SetActive(false);
		}
		else if (TableMgr.shop_fighter[StoreCtl.selectidx].Group == 2)
		{
			CampA.gameObject.SetActive(false);
			CampC.gameObject.SetActive(true);
		}
	}

	void LateUpdate()
	{
		storeLable.text = TableMgr.Text_UIGetText(5);	// 상점
		buyLable.text = TableMgr.Text_UIGetText(106);	// 구매
		UpdateInof();
	}

	public void GoInfo()
	{
		store.SetActive(false);
		store_info_popup.SetActive(true);
	}

	public void GoStore()
	{
		store.SetActive(true);
		store_info_popup.SetActive(false);
	}

	/// <summary>
	/// idx is a shop index; returns the first texture whose name equals that entry's Icon, or null
	/// when none does.
	/// </summary>
	public Texture GetPlaneImg(int idx)
	{
		for (int cnt = 0; cnt < planes.Length; cnt++)
		{
			if (planes[cnt].name == TableMgr.shop_fighter[idx].Icon)
			{
				return planes[cnt];
			}
		}

		return null;
	}
}
