/*
 * Fills the health bar with the plane's current hp over its table maximum.
 */
using UnityEngine;

public class AirPlaneHP : MonoBehaviour {
	
	public UISprite fBar;
	
	public void Start()
	{
		TagMgr.AirPlaneHP = this;
		Init();
	}
	
	public void Init()
	{
		if(TagMgr.AirplaneCtl)
		{
			SetBar(TagMgr.AirplaneCtl.hp, TableMgr.fighter[TagMgr.AirplaneCtl.tableIndex].HP);
		}
		
	}
	
	public void SetBar(float curhp,float maxhp)
	{
		// A plain fraction, e.g. 30 of 120 gives 0.25.
		fBar.fillAmount = curhp/maxhp;
	}
}
