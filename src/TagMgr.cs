/*
 * Static registry through which scripts reach each other. The tag helpers compare a tag string
 * with one fixed name each. Scene components store themselves in a public static field, mostly
 * from their own Start, so a field is null until its owner has started and readers must run later.
 * Manager objects are instead found by tag the first time their property is read and cached in a
 * private field.
 */
using UnityEngine;

public class TagMgr : Singleton<TagMgr>
{
	//-----------------------------------------------------------------
    // SingleTon Instance
    //-----------------------------------------------------------------
	
	public static bool isTerrain (string tn)
	{
		// Exact, case-sensitive comparison; a null tag simply gives false.
		return ("Terrain" == tn) ? true : false;
	}
	
	public static bool isNPC (string tn)
	{
		return ("NPCCtl" == tn) ? true : false;
	}
	
	public static bool isAirplane (string tn)
	{
		return ("AirplaneCtl" == tn) ? true : false;
	}
	
	public static bool isDropItem (string tn)
	{
		return ("DropItemCtl" == tn) ? true : false;
	}
	
	public static bool isBullet (string tn)
	{
		return ("BulletCtl" == tn) ? true : false;
	}
	
	public static bool isFence (string tn)
	{
		return ("Fence" == tn) ? true : false;
	}
	public static bool isGround (string tn)
	{
		return ("Ground" == tn) ? true : false;
	}
	
	//------------------------------[ :: Scene Object
	public static AirplaneCtl			AirplaneCtl;
	/// <summary>
	/// A later registration replaces the earlier reference; nothing here checks for duplicates.
	/// </summary>
	public static MainUIMgr				MainUIMgr;
	public static GameUIMgr				GameUIMgr;
	public static LoadingMgr			LoadingMgr;
	public static SpotCtl				SpotCtl;
	public static TerrainCtl			TerrainCtl;
	public static AimbarCtl				AimbarCtl;
	public static GameMgr				GameMgr;
	/// <summary>
	/// Ami projects the plane's fire point through GameUICam in each LateUpdate, so it must be
	/// assigned by then.
	/// </summary>
	public static Camera				GameUICam;
	
	//------------------------------GameUI
	public static BtnBomb				BtnBomb;
	public static BtnBoosterUp			BtnBoosterUp;
	public static BtnDummy				BtnDummy;
	public static BtnGun				BtnGun;
	public static BtnMissile			BtnMissile;
	
	public static Ami					Ami;
	
	/// <summary>
	/// AirPlaneHP.Init skips the bar while AirplaneCtl is still null.
	/// </summary>
	public static AirPlaneHP			AirPlaneHP;
	public static MissionTimer 			MissionTimer;
	public static MissionInfoCtl 		MissionInfoCtl;
	public static MissionClear 			MissionClear;
	public static Landing				Landing;
	
	public static Map					Map;
	//------------------------------MainUI
	public static StorePivot 			StorePivot;
	public static LogoUIMgr				LogoUIMgr;
	/// <summary>
	/// CampChoice assigns itself in both Awake and Start.
	/// </summary>
	public static CampChoice 			CampChoice;
	public static RankingCtl			RankingCtl;
	public static RankingNationCtl		RankingNationCtl;
	public static RankingNationMyCtl 	RankingNationMyCtl;
	/// <summary>
	/// CampChoice calls InitCursor then ReSet on MainPivot, and Reset on StoreCtl only when it is
	/// set.
	/// </summary>
	public static MainPivot 			MainPivot;
	public static Store					Store; //실제  Btn의 다른 컴퍼넌트
	public static StoreCtl				StoreCtl;
	public static MSCloudCtl			MSCloudCtl;
	public static Profile				Profile;
	
	public static MyGoogleIABEventListener		MyGoogleIABEventListener;
	public static MyStoreKitEventListener		MyStoreKitEventListener;

	public static CustomCtl				CustomCtl;
	
	public static PushNotificationAndroid		pushAndroid;
	public static PushNotificationiOS			pushiOS;
	
	/// <summary>
	/// BattleZoneOnClick uses this instance for TextUpdate, while Pause.idx there is a static
	/// member of the Pause class.
	/// </summary>
	public static Pause							Pause;
	
	//--------------------------------------------------------------
	//first load 시기에 load해서 보관하는 object
	private static CameraCtl			cameraCtl;
	private static TerrainMgr			terrainMgr;			// 지형
	private static SpotMgr				spotMgr;			// 스팟
	private static SoundMgr				soundMgr;			// Snd
	private static SkyBoxMgr			skyBoxMgr;			// SkyBox
	private static NPCMgr				nPCMgr;				// 적기,차량..
	private static EtcMgr				etcMgr;				// 고정 Mesh
	private static EffectMgr			effectMgr;			// Effect
	private static DropItemMgr			dropItemMgr;		// Item
	private static BulletMgr			bulletMgr;			// Bullet
	private static AirplaneMgr			airplaneMgr;
	
	
	/// <summary>
	/// Searches the aniPosCam tag, unlike the other properties, which use a tag equal to their type
	/// name.
	/// </summary>
	public static CameraCtl CameraCtl {
        get {
            // Unity's overloaded == treats a destroyed component as null, so a lost reference
            // triggers a new search; while no tagged object exists, every read searches and logs
            // again and returns null.
            if (cameraCtl == null) {
                GameObject go = GameObject.FindGameObjectWithTag("aniPosCam");
                // An object with the tag but no CameraCtl component also yields null.
                if (go) cameraCtl = go.GetComponent<CameraCtl> ();
                Debug.Log ("TerrainMgr Set Instance!");
            }
            return cameraCtl;
        }
    }
	
	public static TerrainMgr TerrainMgr {
        get {
            // TerrainMgr calls DontDestroyOnLoad on itself, so once found this cache stays filled
            // across scene loads.
            if (terrainMgr == null) {
                GameObject go = GameObject.FindGameObjectWithTag("TerrainMgr");
                if (go) terrainMgr = go.GetComponent<TerrainMgr> ();
                Debug.Log ("TerrainMgr Set Instance!");
            }
            return terrainMgr;
        }
    }
	
	public static SpotMgr SpotMgr {
        get {
            if (spotMgr == null) {
                GameObject go = GameObject.FindGameObjectWithTag("SpotMgr");
                if (go) spotMgr = go.GetComponent<SpotMgr> ();
                Debug.Log ("SpotMgr Set Instance!");
            }
            return spotMgr;
        }
    }
	
	public static SoundMgr SoundMgr {
        get {
            if (soundMgr == null) {
                GameObject go = GameObject.FindGameObjectWithTag("SoundMgr");
                if (go) soundMgr = go.GetComponent<SoundMgr> ();
                Debug.Log ("SoundMgr Set Instance!");
            }
            return soundMgr;
        }
    }
	
	public static SkyBoxMgr SkyBoxMgr {
        get {
            if (skyBoxMgr == null) {
                GameObject go = GameObject.FindGameObjectWithTag("SkyBoxMgr");
                if (go) skyBoxMgr = go.GetComponent<SkyBoxMgr> ();
                Debug.Log ("SkyBoxMgr Set Instance!");
            }
            return skyBoxMgr;
        }
    }
	
	public static NPCMgr NPCMgr {
        get {
            if (nPCMgr == null) {
                GameObject go = GameObject.FindGameObjectWithTag("NPCMgr");
                if (go) nPCMgr = go.GetComponent<NPCMgr> ();
                Debug.Log ("NPCMgr Set Instance!");
            }
            return nPCMgr;
        }
    }
	
	public static EtcMgr EtcMgr {
        get {
            if (etcMgr == null) {
                GameObject go = GameObject.FindGameObjectWithTag("EtcMgr");
                if (go) etcMgr = go.GetComponent<EtcMgr> ();
                Debug.Log ("EtcMgr Set Instance!");
            }
            return etcMgr;
        }
    }

	public static EffectMgr EffectMgr {
        get {
            if (effectMgr == null) {
                GameObject go = GameObject.FindGameObjectWithTag("EffectMgr");
                if (go) effectMgr = go.GetComponent<EffectMgr> ();
                Debug.Log ("EffectMgr Set Instance!");
            }
            return effectMgr;
        }
    }
	
	public static DropItemMgr DropItemMgr {
        get {
            if (dropItemMgr == null) {
                GameObject go = GameObject.FindGameObjectWithTag("DropItemMgr");
                if (go) dropItemMgr = go.GetComponent<DropItemMgr> ();
                Debug.Log ("DropItemMgr Set Instance!");
            }
            return dropItemMgr;
        }
    }
	
	public static BulletMgr BulletMgr {
        get {
            if (bulletMgr == null) {
                GameObject go = GameObject.FindGameObjectWithTag("BulletMgr");
                if (go) bulletMgr = go.GetComponent<BulletMgr> ();
                Debug.Log ("BulletMgr Set Instance!");
            }
            return bulletMgr;
        }
    }
	
	/// <summary>
	/// Same pattern: a tag search happens only while the cache is empty.
	/// </summary>
	public static AirplaneMgr AirplaneMgr {
        get {
            if (airplaneMgr == null) {
                GameObject go = GameObject.FindGameObjectWithTag("AirplaneMgr");
                if (go) airplaneMgr = go.GetComponent<AirplaneMgr> ();
                Debug.Log ("AirplaneMgr Set Instance!");
            }
            return airplaneMgr;
        }
    }
		
}
