/*
 * Shows an in-game message popup. SetPopup picks the buttons and text from the message table entry
 * for idx, or fills fixed UI texts when idx is negative. Escape, OK and select OK run SetMsg,
 * which acts on idx, before destroying the popup. Select NO and X only destroy it. Every button
 * handler resets Time.timeScale to 1.
 */
using UnityEngine;

public class PopupIngame : MonoBehaviour {
	public int idx;
	//Button
	public GameObject button_ok;
	public GameObject button_ok_cancel;
	public GameObject button_x;
	//Label
	public UILabel name;
	public UILabel text;
	//GetItem
	public UILabel itemDes;
	//Button
	public UILabel button_okLable;
	public UILabel button_ok_cancelLable;
	//Icon
	public GameObject[] icons;
	public enum IDX {
		IDX_000 = 0,
		IDX_001,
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
		// A negative idx takes the else branch and reads no message table entry; SetMsg handles -1
		// as its own case.
		if(this.idx > -1) {
			this.name.enabled = false;
			this.text.enabled = true;
		
			// RType 0 hides all three buttons, 1 shows only OK, and 2 shows only OK/cancel; any
			// other value leaves the buttons as they were.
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
		} else {
			this.text.enabled = true;
			this.text.text = TableMgr.Text_UIGetText(113);
			this.button_okLable.text = TableMgr.Text_UIGetText(114);
			this.button_ok_cancelLable.text = TableMgr.Text_UIGetText(115);
			
		}
	}
	
	void SetText () {
		switch ((IDX)idx) {
		case IDX.IDX_016:
			{
				// Message 16 is a format string whose placeholder gets the consumable name of the
				// shop_battleZone entry at Pause.idx, so Pause.idx must index that table.
				this.text.text = string.Format(TableMgr.Text_MessageGetText(idx),TableMgr.Item_Consumable_Name(TableMgr.shop_battleZone[Pause.idx].ItemIndex));
			}
			break;
		default:
			{
				this.text.text = TableMgr.Text_MessageGetText(idx);
			}
			break;
		}
	}
	
	void SetMsg () {
		switch ((IDX)idx) {
		// Matches the negative idx path from SetPopup; the item add with false runs only in debug
		// builds.
		case (IDX)(-1) :
		{
			if(Debug.isDebugBuild)
				TagMgr.GameUIMgr.Pause_ItemAdd(false);
		}
			break;
		case IDX.IDX_016 :
		{
		}
			break;
		case IDX.IDX_032:
		{
			Application.Quit();
		}
			break;		
		default:
		{
		}
			break;
		}
	}

	void LateUpdate () {
		
		// Escape closes the popup without touching Time.timeScale, unlike the button handlers
		// below.
		if(Input.GetKeyUp(KeyCode.Escape)) {
			SetMsg();
			DestroyObject(this.gameObject);
		}
	}
	
	public void PopupOK () {
		SetMsg();
		DestroyObject(this.gameObject);
		Time.timeScale = 1;
	}
	
	/// <summary>
	/// Accepting hides the advertise object, shows the item button and starts the ad, then runs
	/// SetMsg and resumes time.
	/// </summary>
	public void PopupSelectOK () {
		TagMgr.GameUIMgr.advertise.SetActive(false);
		TagMgr.GameUIMgr.itmeBtn.SetActive(true);
		TagMgr.GameUIMgr.UnityAdShow();
		SetMsg();
		DestroyObject(this.gameObject);
		Time.timeScale = 1;
	}

	/// <summary>
	/// Declining skips SetMsg, so no idx-specific action runs.
	/// </summary>
	public void PopupSelectNO () {
		DestroyObject(this.gameObject);
		Time.timeScale = 1;
	}
	
	public void PopupX () {
		DestroyObject(this.gameObject);
		Time.timeScale = 1;
	}
}
