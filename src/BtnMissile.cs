/*
 * Missile button cooldown: SetCoolTime starts the countdown and shows the plane's missile count,
 * LateUpdate drains the timer fill, and isReay reports when it is over.
 */
using UnityEngine;

public class BtnMissile : MonoBehaviour {
	
	private float	coolTimeCur;
	private float	coolTimeMax;
	
	public UISprite timer;
	public UILabel cnt;
	
	public bool isTrue;
	
	void Start ()
	{
		TagMgr.BtnMissile = this;
		Init();
	}
	
	public void Init()
	{
		cnt.text = TagMgr.AirplaneCtl.missileCnt.ToString();
	}
	
	public void SetCoolTime (float cooltime)
	{
		coolTimeCur = coolTimeMax = cooltime;
		cnt.text = TagMgr.AirplaneCtl.missileCnt.ToString();
	}
	
	public bool isReay()
	{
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
			// E.g. 2 s left of 4 s gives 0.5; at zero the fill clears and isTrue is set.
			timer.fillAmount = coolTimeCur/coolTimeMax;
			isTrue = false;
			
		}
		else
		{
			timer.fillAmount = 0f;
			isTrue = true;
		}
	}
	
}
