using UnityEngine;

public class Option : MonoBehaviour {

	//MAIN
	public UILabel OPTIONLab;
	
	//Language
	public UILabel LanguageNameLab;
	public UISprite LanguageSpr;
	public UILabel LanguageLab;
	
	//Vivration
	public UILabel VivrationNameLab;
	public UISprite VivrationSpr;
	public UILabel VivrationLab;
	public Color foucsColor = new Color32(214,255,135,255);
	private string on = "On";
	private string off = "Off";
	
	//BGM
	public UILabel BGMNameLab;
	public UISprite BGMSpr;
	public UILabel BGMLab;
	
	//SoundEffect
	public UILabel SoundEffectNameLab;
	public UISprite SoundEffectSpr;
	public UILabel SoundEffectLab;
	
	//GraphicsSetUp
	public UILabel GraphicsSetUpNameLab;
	public UISprite GraphicsSetUpBestSpr;
	public UILabel GraphicsSetUpBestLab;
	public UISprite GraphicsSetUpNorSpr;
	public UILabel GraphicsSetUpNorLab;
	public UISprite GraphicsSetUpLowSpr;
	public UILabel GraphicsSetUpLowLab;
	public UISprite GraphicsSetUpAutoSpr;
	public UILabel GraphicsSetUpAutoLab;
	
	public GameObject signInOut;
	public GameObject signIn;
	public GameObject signOut;
	
	void Awake () {
		
		#if UNITY_IPHONE && !UNITY_EDITOR
		signInOut.SetActive(false);
		#endif
	}
	
	public void Back () {
		TableMgr.SaveForPrefs();
	}
	
	public void Language () {
		TableMgr.language = (TableMgr.Language)((int)TableMgr.language + 1);
		if(TableMgr.language > TableMgr.Language.Hindi) {
			TableMgr.language = TableMgr.Language.Korean;
		}
	}
	
	public void Vivration () {
		if(TableMgr.vivration == 0) {
			TableMgr.vivration = 1;
		} else {
			TableMgr.vivration = 0;
		}
		if(TableMgr.vivration == 1) {
			TagMgr.SoundMgr.Vibrate();
		} else {
		
		}
	}
	
	public void BGM () {
		if(TableMgr.bgm == 0) {
			TableMgr.bgm = 1;
		} else {
			TableMgr.bgm = 0;
		}
		if(TableMgr.bgm == 1) {
			TagMgr.SoundMgr.PlaySoundBGMLoby();
		} else {
			TagMgr.SoundMgr.StopSoundBGMLoby();
		}
	}
	
	public void SoundEffect () {
		if(TableMgr.soundEffect == 0) {
			TableMgr.soundEffect = 1;
		} else {
			TableMgr.soundEffect = 0;
		}
		if(TableMgr.soundEffect == 1) {
			NGUITools.soundVolume = 1;
			TagMgr.SoundMgr.PlaySoundEff(24);
		} else {
			NGUITools.soundVolume = 0;
		}
	}
	
	public void GraphicsSetUpBest() {
		TableMgr.graphicsSetUp = 0;
		GraphicsSetUpBestSpr.color = foucsColor;
	}
	
	public void GraphicsSetUpNor() {
		TableMgr.graphicsSetUp = 1;
		GraphicsSetUpNorSpr.color = foucsColor;
	}
	
	public void GraphicsSetUpLow() {
		TableMgr.graphicsSetUp = 2;
		GraphicsSetUpLowSpr.color = foucsColor;
	}
	
	public void GraphicsSetUpAuto() {
		TableMgr.graphicsSetUp = 3;
		GraphicsSetUpAutoSpr.color = foucsColor;
	}
	
	public void SingInOut() {
		if(Debug.isDebugBuild)
			Debug.Log("SingInOut()");
		AssemblyCSharp.Constant.Instance.CheckConnect();
		#if UNITY_ANDROID && !UNITY_EDITOR
		if(AssemblyCSharp.Constant.Instance.isConnect) {
			// on the android platform. This calls the underlying
			// Play Games platform to perform the check.
			if (!Social.localUser.authenticated) {
				Social.localUser.Authenticate((bool success) => {
					if(success) {
						PlayerPrefs.SetInt("authenticated", 1);
						PlayerPrefs.Save();
					} else {
					}
				});
			} else {
				GooglePlayGames.PlayGamesPlatform.Instance.SignOut();
				PlayerPrefs.SetInt("authenticated", 0);
				PlayerPrefs.Save();
			}
		} else {
			TagMgr.MainUIMgr.CreatePopup(23);
		}
		#endif
	}
	
	private static System.Action<bool> ld;
	
	public void LateUpdate () {
		
		
		OPTIONLab.text = TableMgr.Text_UIGetText(60);
		
		LanguageNameLab.text = TableMgr.Text_UIGetText(61);
		
		VivrationNameLab.text = TableMgr.Text_UIGetText(62);
		
		BGMNameLab.text = TableMgr.Text_UIGetText(63);
		
		SoundEffectNameLab.text = TableMgr.Text_UIGetText(64);
		
		GraphicsSetUpNameLab.text = TableMgr.Text_UIGetText(66);
		
		LanguageLab.text = TableMgr.Text_UIGetText(67);
		
		GraphicsSetUpAutoLab.text = TableMgr.Text_UIGetText(72);
		GraphicsSetUpBestLab.text = TableMgr.Text_UIGetText(68);
		GraphicsSetUpNorLab.text = TableMgr.Text_UIGetText(69);
		GraphicsSetUpLowLab.text = TableMgr.Text_UIGetText(70);
		
		VivrationLab.text = TableMgr.vivration == 0 ? off : on;
		BGMLab.text = TableMgr.bgm == 0 ? off : on;
		SoundEffectLab.text = TableMgr.soundEffect == 0 ? off : on;
		if(TableMgr.vivration == 1) {
			VivrationSpr.gameObject.GetComponent<UIButton>().defaultColor = foucsColor;
		} else {
			VivrationSpr.gameObject.GetComponent<UIButton>().ResetDefaultColor();
		}
		if(TableMgr.bgm == 1) {
			BGMSpr.gameObject.GetComponent<UIButton>().defaultColor = foucsColor;
		} else {
			BGMSpr.gameObject.GetComponent<UIButton>().ResetDefaultColor();
		}
		if(TableMgr.soundEffect == 1) {
			SoundEffectSpr.gameObject.GetComponent<UIButton>().defaultColor = foucsColor;
		} else {
			SoundEffectSpr.gameObject.GetComponent<UIButton>().ResetDefaultColor();
		}
		
		if(TableMgr.graphicsSetUp == 0) {
			GraphicsSetUpBestSpr.GetComponent<UIButton>().defaultColor = foucsColor;
			GraphicsSetUpNorSpr.GetComponent<UIButton>().ResetDefaultColor();
			GraphicsSetUpLowSpr.GetComponent<UIButton>().ResetDefaultColor();
			GraphicsSetUpAutoSpr.GetComponent<UIButton>().ResetDefaultColor();
		} else if(TableMgr.graphicsSetUp == 1) {
			GraphicsSetUpBestSpr.GetComponent<UIButton>().ResetDefaultColor();
			GraphicsSetUpNorSpr.GetComponent<UIButton>().defaultColor = foucsColor;
			GraphicsSetUpLowSpr.GetComponent<UIButton>().ResetDefaultColor();
			GraphicsSetUpAutoSpr.GetComponent<UIButton>().ResetDefaultColor();
		} else if(TableMgr.graphicsSetUp == 2) {
			GraphicsSetUpBestSpr.GetComponent<UIButton>().ResetDefaultColor();
			GraphicsSetUpNorSpr.GetComponent<UIButton>().ResetDefaultColor();
			GraphicsSetUpLowSpr.GetComponent<UIButton>().defaultColor = foucsColor;
			GraphicsSetUpAutoSpr.GetComponent<UIButton>().ResetDefaultColor();
		} else if(TableMgr.graphicsSetUp == 3) {
			GraphicsSetUpBestSpr.GetComponent<UIButton>().ResetDefaultColor();
			GraphicsSetUpNorSpr.GetComponent<UIButton>().ResetDefaultColor();
			GraphicsSetUpLowSpr.GetComponent<UIButton>().ResetDefaultColor();
			GraphicsSetUpAutoSpr.GetComponent<UIButton>().defaultColor = foucsColor;
		}
		
		if(!Social.localUser.authenticated) {
			signIn.SetActive(true);
			signOut.SetActive(false);
		} else {
			signIn.SetActive(false);
			signOut.SetActive(true);
		}
	}
}
