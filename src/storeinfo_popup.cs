/*
 * Fills the detail popup for the shop entry at StoreCtl.selectidx with its plane image, name,
 * grade stars, flight stats and gun, bomb and rocket figures, all taken from the fighter row that
 * entry points to. SetPlane runs every LateUpdate, so the popup follows selection changes without
 * an explicit refresh; each label and sprite reference must be assigned.
 */
using UnityEngine;
using AssemblyCSharp;

public class storeinfo_popup : MonoBehaviour
{
	public UILabel	plane_name;
	public UILabel	p_Avoidance;
	public UISprite[]	p_Grande;
	public UILabel	p_hp;
	public UILabel	p_MaxSpeed;
	public UILabel	p_TurnRate;

	public UILabel	GunName;
	public UILabel	g_Accuracy;
	public UILabel	g_Bullet;
	public UILabel	g_Power;
	public UILabel	g_RateofFire;
	public UILabel	g_Reload;
	
	public UILabel	Bomb_model_name;
	public UILabel	b_Accuracy;
	public UILabel	b_Bomb;
	public UILabel	b_BreachingRadius;
	public UILabel	b_Power;
	public UILabel	b_Reload;

	public UILabel	Rocket_model_name;
	public UILabel	r_Accuracy;
	public UILabel	r_Bullet;
	public UILabel	r_BreachingRadius;
	public UILabel	r_Power;
	public UILabel	r_Reload;

	public UITexture	Plane_Texture;

	public void SetPlane()
	{
		// The texture lookup takes the shop index, while every stat below uses this fighter index.
		int idx = TableMgr.shop_fighter[StoreCtl.selectidx].FighterIndex;
	
		Plane_Texture.mainTexture 	= TagMgr.Store.GetPlaneImg(StoreCtl.selectidx);
		plane_name.text				= TableMgr.fighter[idx].Model;
		
		// Lights one star per Grade point and blanks the rest; p_Grande needs at least Grade entries.
		for (int cnt = 0; cnt < p_Grande.Length; cnt++)
		{
			p_Grande[cnt].spriteName = cnt < TableMgr.fighter[idx].Grade ? "CM_img_diff_star" : string.Empty;
		}
		// "#,###" shows 1500 as "1,500" but renders 0 as an empty label.
		p_hp.text					= TableMgr.fighter[idx].HP.ToString("#,###");
		p_MaxSpeed.text				= TableMgr.fighter[idx].TopSpeedUI.ToString("#,###") + " km";
		// Turn rate gets a per-second suffix; speed gets " km".
		p_TurnRate.text				= TableMgr.fighter[idx].TurnRate.ToString("#,###") + " / S";

		// Gun, bomb and rocket figures come from fields of the same fighter row with matching
		// prefixes.
		GunName.text				= TableMgr.fighter[idx].GunModel;
		g_Accuracy.text				= TableMgr.fighter[idx].BulletAccuracy.ToString("#,###");
		g_Bullet.text				= TableMgr.fighter[idx].BulletLoad.ToString("#,###");
		g_Power.text				= TableMgr.fighter[idx].BulletDPower.ToString("#,###");
		g_RateofFire.text			= TableMgr.fighter[idx].RateOfFire.ToString("#,###");
		g_Reload.text				= TableMgr.fighter[idx].BulletReloadTime.ToString("#,###");

		Bomb_model_name.text		= TableMgr.fighter[idx].BomModel;
		b_Accuracy.text				= TableMgr.fighter[idx].BombAccuracy.ToString("#,###");
		b_Bomb.text					= TableMgr.fighter[idx].BombLoad.ToString("#,###");
		b_BreachingRadius.text		= TableMgr.fighter[idx].BombDRadius.ToString("#,###");
		b_Power.text				= TableMgr.fighter[idx].BombDPower.ToString("#,###");
		// "0.#" keeps at most one decimal and drops a zero one: 2.5 shows "2.5", 3 shows "3" and 0
		// shows "0".
		b_Reload.text				= TableMgr.fighter[idx].BombCoolTime.ToString("0.#");

		Rocket_model_name.text		= TableMgr.fighter[idx].RocketModel;
		r_Accuracy.text				= TableMgr.fighter[idx].RocketAccuracy.ToString("#,###");
		r_Bullet.text				= TableMgr.fighter[idx].RocketLoad.ToString("#,###");
		r_BreachingRadius.text		= TableMgr.fighter[idx].RocketDRadius.ToString("#,###");
		r_Power.text				= TableMgr.fighter[idx].RocketDPower.ToString("#,###");
		r_Reload.text				= TableMgr.fighter[idx].RocketCoolTime.ToString("0.#");
	}

	void LateUpdate()
	{
		SetPlane();
	}
}
