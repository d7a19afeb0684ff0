/*
 * Shows the stats of the plane MainPivot reports as selected, refreshing every third frame; each
 * widget is optional and skipped when unassigned.
 */
using UnityEngine;
using AssemblyCSharp;

public class plane_popup : MonoBehaviour
{
	public UILabel	name;
	public UISprite	hp;
	public UISprite	speed;
	public UISprite turnRate;
	public UILabel	bomb;
	public UILabel	missile;
	public UILabel	gun;

	void LateUpdate()
	{
		// Frames whose count is not a multiple of 3 are skipped, so one frame in three updates.
		if (Time.frameCount % 3 != 0)
			return;

		SetInfo();
	}

	public void SetInfo()
	{
		if (TagMgr.MainPivot != null)
		{
			int tableIdx = TagMgr.MainPivot.GetTableIdx();
			
			if (null != name) 
			{
				name.text = TableMgr.fighter[tableIdx].Model;
			}
			if (null != hp) 
			{
				// Bars are fractions of fixed maxima: HP 1200, TopSpeed 30, TurnRate 100; e.g. HP
				// 900 fills 0.75, and values above a maximum give more than 1.
				hp.fillAmount = TableMgr.fighter[tableIdx].HP / 1200f;
			}
			if (null != speed) 
			{
				speed.fillAmount = (float)TableMgr.fighter[tableIdx].TopSpeed / 30;
			}
			if (null != turnRate) 
			{
				turnRate.fillAmount = (float)TableMgr.fighter[tableIdx].TurnRate / 100;
			}
			if (null != bomb) 
			{
				bomb.text = "X " + TableMgr.fighter[tableIdx].BombLoad;
			}
			if (null != missile) 
			{
				missile.text = "X " + TableMgr.fighter[tableIdx].RocketLoad;
			}
			if (null != gun) 
			{
				gun.text = "X " + TableMgr.fighter[tableIdx].BulletLoad;
			}
		}
	}
}
