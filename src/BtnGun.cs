/*
 * Gun button with a cooldown and a row of gun icons. Each SetGunNext call hides the next icon and
 * reports a wrap. Once a cooldown from SetCoolTime ends, LateUpdate shows all icons and refills
 * gunCntCur to gunCntMax, and isTrue then blocks a repeat. SetGunAction runs or stops the icon's
 * scale tween.
 */
using UnityEngine;

public class BtnGun : MonoBehaviour {
	
	private float	coolTimeCur;
	private float	coolTimeMax;
	public UISprite timer;
	
	public UILabel cnt;
	
	public UISprite     gun;
    public UISprite[]   guns;
	private int			gunIndex;
	
	public TweenScale	gunScale;
	
	
	public bool isTrue;
	
	void Start ()
	{
		TagMgr.BtnGun = this;
		SetGunAction(false);
		cnt.text = TagMgr.AirplaneCtl.gunCntMax.ToString();
	}
	
	public void SetCoolTime (float cooltime)
	{
		coolTimeCur = coolTimeMax = cooltime;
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
	
	public void SetGunAction(bool b)
	{
		if(b)
		{
			gunScale.enabled = b;
		}
		else
		{
			// Reset to full size before stopping so the icon is not left at a mid-tween scale.
			gunScale.transform.localScale = Vector3.one;
			gunScale.enabled = b;
		}
	}
	
    public void SetGunNumOnOff(int gunNum, bool onoff)
    {
        guns[gunNum].gameObject.SetActive(onoff);
    }
	
	public void GunReSet()
    {
		for (int i = 0; i < guns.Length; ++i )
        {
			SetGunNumOnOff(i,true);
        }
		
		cnt.text = TagMgr.AirplaneCtl.gunCntMax.ToString();
    }
	
	public bool SetGunNext()
    {
		bool rst = false;
        // The index is advanced before hiding: with 3 icons, calls hide 1, 2, then 0, and return
        // true on the wrap.
        gunIndex++;
        if (gunIndex >= guns.Length)
        {
            gunIndex = 0;
			rst = true;
        }
		SetGunNumOnOff(gunIndex,false);
		return rst;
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
					timer.fillAmount = 0f;
					if(false == isTrue)
					{
						GunReSet();
						TagMgr.AirplaneCtl.gunCntCur = TagMgr.AirplaneCtl.gunCntMax;
						isTrue = true;
					}
		}
	}
	
}
