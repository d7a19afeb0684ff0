/*
 * Cooldown timer for the booster button, set through SetCoolTime and counted down in LateUpdate.
 */
using UnityEngine;

public class BtnBoosterUp : MonoBehaviour {
	
	private float	coolTimeCur;
	private float	coolTimeMax;
	
	public UISprite timer;
	public bool isTrue;
	
	void Start ()
	{
		TagMgr.BtnBoosterUp = this;
	}
	
	public void SetCoolTime (float cooltime)
	{
		coolTimeCur = coolTimeMax = cooltime;
	}
	
	public bool isReay()
	{
		// Both conditions are needed; isTrue becomes true only in a LateUpdate after the countdown
		// has ended.
		if(0 >= coolTimeCur)
		{
			if(isTrue){
				return true;
			}
		}
		return false;
	}
	
	void LateUpdate ()
	{
		if(0f < coolTimeCur)
		{
			coolTimeCur -= Time.deltaTime;
			timer.fillAmount = coolTimeCur/coolTimeMax;
			isTrue = false;
			
		}
		else
		{
			isTrue = true;
		}
	}
	
}
