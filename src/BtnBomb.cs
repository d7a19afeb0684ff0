/*
 * Bomb button cooldown: SetCoolTime starts the countdown and shows the plane's bomb count,
 * LateUpdate drains the timer fill, and isReay reports when the cooldown is over.
 */
using UnityEngine;

public class BtnBomb : MonoBehaviour {
	
	private float	coolTimeCur;
	private float	coolTimeMax;
	
	public UISprite timer;
	public UILabel cnt;
	public bool isTrue;
	
	void Start ()
	{
		TagMgr.BtnBomb = this;
		Init();
	}
	
	public void Init()
	{
		cnt.text = TagMgr.AirplaneCtl.bombCnt.ToString();
	}
	
	public void SetCoolTime (float cooltime)
	{
		coolTimeCur = coolTimeMax = cooltime;
		cnt.text = TagMgr.AirplaneCtl.bombCnt.ToString();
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
			// The fill is the remaining fraction, e.g. 1.5 s left of 3 s fills 0.5.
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
