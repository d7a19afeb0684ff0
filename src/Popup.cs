using UnityEngine;

public class Popup : MonoBehaviour {
	public int idx;
	//Button
	public GameObject button_ok;
	public GameObject button_ok_cancel;
	public GameObject button_x;
	//For the MoreGame button blink
	public GameObject button_moregame;
	public UISprite moregameSprite;
	
	//Label
	public UILabel name;
	public UILabel text;
	
	public bool isYesNo = false;
	
	private int moregameFrame = 0;
	private float moregameTime = 0.3f;
	private float moregameInterval = 0.3f;
	
	public enum IDX {
		IDX_000 = 0,
		IDX_001 = 1,
		IDX_002,
		IDX_003,
		IDX_004,
		IDX_005,
		IDX_006,
		IDX_007,
		IDX_008,
		IDX_009,
		IDX_010,
		IDX_011,
		IDX_012,
		IDX_013,
		IDX_014,
		IDX_015,
		
		IDX_016,
		IDX_017,
		IDX_018,
		IDX_019,
		IDX_020,
		IDX_021,
		IDX_022,
		IDX_023,
		IDX_024,
		IDX_025,
		IDX_026,
		IDX_027,
		IDX_028,
		IDX_029,
		IDX_030,
		IDX_031,
		
		IDX_032,
		IDX_033,
		IDX_034,
		IDX_035,
		IDX_036,
		IDX_037,
		IDX_038,
		IDX_039,
		IDX_040,
		IDX_041,
		IDX_042,
		IDX_043,
		IDX_044,
		IDX_045,
		IDX_046,
		IDX_047,
		
		IDX_048,
		IDX_049,
		IDX_050,
		IDX_051,
		IDX_052,
		IDX_053,
		IDX_054,
		IDX_055,
		IDX_056,
		IDX_057,
		IDX_058,
		IDX_059,
		IDX_060,
		IDX_061,
		IDX_062,
		IDX_063,
		
		IDX_064,
		IDX_065,
		IDX_066,
		IDX_067,
		IDX_068,
		IDX_069,
		IDX_070,
		IDX_071,
		IDX_072,
		IDX_073,
		IDX_074,
		IDX_075,
		IDX_076,
		IDX_077,
		IDX_078,
		IDX_079,
		
		IDX_080,
		IDX_081,
		IDX_082,
		IDX_083,
		IDX_084,
		IDX_085,
		IDX_086,
		IDX_087,
		IDX_088,
		IDX_089,
		IDX_090,
		IDX_091,
		IDX_092,
		IDX_093,
		IDX_094,
		IDX_095,
		
		IDX_096,
		IDX_097,
		IDX_098,
		IDX_099,
	};
	
	public void SetPopup (int idx) {
		this.idx = idx;
		this.name.enabled = false;
		this.text.enabled = true;
		
		if(TableMgr.text_message == null) {
			TableMgr.LoadTexMessage(Resources.Load(TableMgr.PATH_TEXT_MESSAGE) as TextAsset);
		}
		if(Debug.isDebugBuild) {
			Debug.Log(idx);
			Debug.Log(TableMgr.text_message[idx]);
		}
		if(TableMgr.text_message[idx].RType == 0) {
			button_ok.SetActive(false);
			button_ok_cancel.SetActive(false);
			button_x.SetActive(false);
		} else if(TableMgr.text_message[idx].RType == 1) {
			button_ok.SetActive(true);
			button_ok_cancel.SetActive(false);
			button_x.SetActive(false);
		} else if(TableMgr.text_message[idx].RType == 2) {
			button_ok.SetActive(false);
			button_ok_cancel.SetActive(true);
			button_x.SetActive(false);
		}
		SetText();
	}
	
	void SetText () {
		this.text.text = TableMgr.Text_MessageGetText(idx);
	}
	
	public void SetText(string s) {
		this.text.text = s;
	}
	
	void SetMsg () {
		switch ((IDX)idx) {
		case IDX.IDX_016 :
		{
		}
		break;
		case IDX.IDX_017 :
		{
			if(isYesNo) {
				#if UNITY_ANDROID && !UNITY_EDITOR
				Application.Quit();
				#endif
				#if UNITY_IPHONE && !UNITY_EDITOR
				Application.Quit();
				#endif
			} else {
				if(MainUIMgr.bannerView != null)
					MainUIMgr.bannerView.Hide();
			}
		}
		break;
		case IDX.IDX_018 :
		{
			if(isYesNo) {
				#if UNITY_ANDROID && !UNITY_EDITOR
				TagMgr.pushAndroid.CallAndroidAPICallPlayGoogleURL();
				#endif
				#if UNITY_IPHONE && !UNITY_EDITOR
				TagMgr.pushIOS.CallIOSAPICallPlayGoogleURL();
				#endif
			} else {
			}
		}
		break;
		case IDX.IDX_019:
		{
			if(isYesNo) {
				#if UNITY_ANDROID && !UNITY_EDITOR
				Application.Quit();
				#endif
				#if UNITY_IPHONE && !UNITY_EDITOR
				Application.Quit();
				#endif
			} else {
				if(MainUIMgr.bannerView != null)
					MainUIMgr.bannerView.Hide();
			}
		}
		break;
		case IDX.IDX_021 :
		{
			if(isYesNo) {
				#if UNITY_ANDROID && !UNITY_EDITOR
				TagMgr.pushAndroid.CallAndroidAPICallPlayGoogleURL();
				#endif
				#if UNITY_IPHONE && !UNITY_EDITOR
				TagMgr.pushIOS.CallIOSAPICallPlayGoogleURL();
				#endif
			} else {
			}
		}
		break;
		case IDX.IDX_022:
		{
			#if UNITY_ANDROID && !UNITY_EDITOR
			Application.Quit();
			#endif
			#if UNITY_IPHONE && !UNITY_EDITOR
			Application.Quit();
			#endif
		}
		break;		
		case IDX.IDX_024:
		{
			if(isYesNo) {
				TagMgr.MainUIMgr.Share();
			} else {
			}
		}
		break;
		default:
		{
		}
		break;
		
		}
	}

	
	void LateUpdate () {
		
		if(idx == 19) {
			moregameTime -= Time.deltaTime;
			if(!button_moregame.activeSelf) {
				button_moregame.SetActive(true);
			}
			if(moregameTime<=0) {
				moregameFrame++;
				if(moregameFrame > 9) {
					moregameFrame = 0;
				}
				moregameTime = moregameInterval;
				moregameSprite.spriteName = "button_more" + moregameFrame.ToString("00");
			}
		}
		
		if(Input.GetKeyUp(KeyCode.Escape)) {
			if(WaitPopup.state != WaitPopup.STATE.DateOut) {
				SetMsg();
				DestroyObject(this.gameObject);
				WaitPopup.state = WaitPopup.STATE.None;
			}
		}
	}
	
	public void PopupOK () {
		isYesNo = true;
		SetMsg();
		DestroyObject(this.gameObject);
		WaitPopup.state = WaitPopup.STATE.None;
	}
	
	public void PopupSelectOK () {
		isYesNo = true;
		SetMsg();
		DestroyObject(this.gameObject);
		WaitPopup.state = WaitPopup.STATE.None;
	}
	
	public void PopupSelectNO () {
		SetMsg();
		DestroyObject(this.gameObject);
		WaitPopup.state = WaitPopup.STATE.None;
	}
	
	public void PopupX () {
		SetMsg();
		DestroyObject(this.gameObject);
		WaitPopup.state = WaitPopup.STATE.None;
	}
	
	public void MoreGame () {
		TagMgr.MainUIMgr.Main_GoCallMarket();
	}
}
