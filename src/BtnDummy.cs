/*
 * Dummy button cooldown: SetCoolTime starts the countdown and shows the plane's dummy count, and
 * LateUpdate drains the timer fill while keeping this object's collider disabled until the time
 * runs out.
 */
using UnityEngine;

public class BtnDummy : MonoBehaviour {
	
	private float	coolTimeCur;
	private float	coolTimeMax;
	
	public UISprite timer;
	public UILabel cnt;
	
	void Start ()
	{
		TagMgr.BtnDummy = this;
		Init();
	}
	
	public void Init()
	{
		cnt.text = TagMgr.AirplaneCtl.dummyCnt.ToString();
	}
	
	public void SetCnt(int c)
	{
		cnt.text = c.ToString();
	}
	
	public void SetCoolTime (float cooltime)
	{
		coolTimeCur = coolTimeMax = cooltime;
		cnt.text = TagMgr.AirplaneCtl.dummyCnt.ToString();
		if(UnityEngine.Debug.isDebugBuild)
		{
		UnityEngine.Debug.Log(cnt.text);
		}
	}
	
	public bool isReay()
	{
		// Only the timer is checked here, with no isTrue flag.
		if(0 >= coolTimeCur)
		{
			return true;
		}
		return false;
	}
	
	void LateUpdate ()
	{
		if(0f < coolTimeCur)
		{
			coolTimeCur -= Time.deltaTime;
			timer.fillAmount = coolTimeCur/coolTimeMax;
			
			// Checked first so the collider is written only when its state changes.
			if(GetComponent<Collider>().enabled)
				GetComponent<Collider>().enabled=false;
		}
		else
		{
			timer.fillAmount = 0f;
			if( !GetComponent<Collider>().enabled)
				GetComponent<Collider>().enabled=true;
		}
	}
	
}
