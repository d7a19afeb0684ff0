/*
 * Plays game audio by instantiating prefabs from Objects, indexed by TYPE values. Each one-shot
 * effect spawns a fresh instance per call, while the gun and booster loops are created once, kept,
 * and toggled with Play and Stop. Lobby and in-game BGM exclude each other: starting one destroys
 * the other's instance, and each remembers its last index so the same track is not re-created.
 * TableMgr flags gate effects, BGM and vibration, and the object survives scene loads.
 */
using UnityEngine;

public class SoundMgr : MonoBehaviour {
	//단순 Play 사운드
	public enum TYPE
	{
		/// <summary>
		/// Values double as indices into Objects, so slot order in that array must match this
		/// numbering.
		/// </summary>
		TYPE_000=0,
		TYPE_001,
		TYPE_002,
		TYPE_003,
		TYPE_004,
		TYPE_005,
		TYPE_006,
		TYPE_007,
		TYPE_008,
		TYPE_009,
		TYPE_010,
		TYPE_011,
		TYPE_012,
		TYPE_013,
		TYPE_014,
		TYPE_015,
		TYPE_016,
		TYPE_017,
		TYPE_018,
		TYPE_019,
		TYPE_020,
		TYPE_021,
		TYPE_022,
		TYPE_023,
		TYPE_024,
		TYPE_025,
		TYPE_026,
		TYPE_027,
		TYPE_028,
		TYPE_029,
		TYPE_030,
		TYPE_031,
		TYPE_032,
		TYPE_033,
		TYPE_034,
		TYPE_035,
		TYPE_036,
		TYPE_037,
		TYPE_038,
		TYPE_039,
		TYPE_040,
		TYPE_041,
		TYPE_042,
		TYPE_043,
		TYPE_044,
		TYPE_045,
		TYPE_046,
		TYPE_047,
		TYPE_048,
		TYPE_049,
		TYPE_050,
		TYPE_051,
		TYPE_052,
		TYPE_053,
		TYPE_054,
		TYPE_055,
		TYPE_056,
		TYPE_057,
		TYPE_058,
		TYPE_059,
		TYPE_060,
		TYPE_061,
		TYPE_062,
		TYPE_063,
		TYPE_064,
		TYPE_065,
		TYPE_066,
		TYPE_067,
		TYPE_068,
		TYPE_069,
		TYPE_070,
		TYPE_071,
		TYPE_072,
		TYPE_073,
		TYPE_074,
		TYPE_075,
		TYPE_076,
		TYPE_077,
		TYPE_078,
		TYPE_079,
		TYPE_080,
		TYPE_081,
		TYPE_082,
		TYPE_083,
		TYPE_084,
		TYPE_085,
		TYPE_086,
		TYPE_087,
		TYPE_088,
		TYPE_089,
		TYPE_090,
		TYPE_091,
		TYPE_092,
		TYPE_093,
		TYPE_094,
		TYPE_095,
		TYPE_096,
		TYPE_097,
		TYPE_098,
		TYPE_099,
	}
	/// <summary>
	/// Live BGM instances; at most one of the two exists after any Play call.
	/// </summary>
	GameObject bgmLobbyObj = null;
	GameObject bgmIngameObj = null;
	
	public GameObject[] Objects;
	SoundCtl gun = null; //재장전 소리
	SoundCtl boosterUp = null; //부스터 소리
	/// <summary>
	/// Index of the track now playing, or -1 when none; compared to skip restarting the same track.
	/// </summary>
	int bgmLobbyIdxBackup = -1;
	int bgmIngameIdxBackup = -1;
	void Start () {
		DontDestroyOnLoad (gameObject);
	}
	
	public void Vibrate()
	{
		// Vibrates only when the vibration setting equals exactly 1.
		if(TableMgr.vivration==1)
		{
			Handheld.Vibrate();
		}
	}
	
	/// <summary>
	/// Clears the remembered track indices without destroying instances, so the next BGM Play call
	/// re-creates its object.
	/// </summary>
	public void Init()
	{
		bgmLobbyIdxBackup = -1;
		bgmIngameIdxBackup = -1;
	}
	
	/// <summary>
	/// 줌버파일 Play 사운드
	/// </summary>
	public void PlaySoundGun()
	{
		if(TableMgr.soundEffect==0)
		{
			return;
		}
		
		// Created on first use and kept, so repeated calls reuse one looping source instead of
		// stacking copies.
		if(gun == null)
		{
			GameObject Obj = Instantiate(Objects[(int)TYPE.TYPE_024]);
			gun = Obj.GetComponent<SoundCtl>();
			gun.GetComponent<AudioSource>().loop=true;
		}
		// Skipping an already playing source keeps the loop from restarting on every call.
		if(gun.GetComponent<AudioSource>().isPlaying==false)
		{
			gun.GetComponent<AudioSource>().Play();
		}
	}
	public void StopSoundGun()
	{
		if(TableMgr.soundEffect==0)
		{
			return;
		}
		
		if((null!=gun) && (gun.GetComponent<AudioSource>().isPlaying==true))
		{
			gun.GetComponent<AudioSource>().Stop();
		}
	}
	/// <summary>
	/// 부스터 사운드.
	/// </summary>
	public void PlaySoundBoosterUp()
	{
		if(TableMgr.soundEffect==0)
		{
			return;
		}
		
		if(boosterUp == null)
		{
			GameObject Obj = Instantiate(Objects[(int)TYPE.TYPE_055]);
			boosterUp = Obj.GetComponent<SoundCtl>();
			boosterUp.GetComponent<AudioSource>().loop=true;
		}
		if(boosterUp.GetComponent<AudioSource>().isPlaying==false)
		{
			boosterUp.GetComponent<AudioSource>().Play();
		}
	}
	public void StopSoundBoosterUp()
	{
		if(TableMgr.soundEffect==0)
		{
			return;
		}
		
		if((boosterUp!=null) && (boosterUp.GetComponent<AudioSource>().isPlaying==true))
		{
			boosterUp.GetComponent<AudioSource>().Stop();
		}
	}
	
	/// <summary>
	/// 소리 재생.
	/// </summary>
	public void PlaySoundEff(int idx)
	{
		if(TableMgr.soundEffect==0)
		{
			return;
		}
		
		// Out-of-range indices are logged, and empty slots are skipped silently; each valid call
		// adds a new instance.
		if(idx<Objects.Length && idx>-1)
		{
			if(Objects[idx])
			{
				Instantiate(Objects[idx]);
			}
		}
		else
		{
			Debug.Log("Sound Create Idx Error!:::: "+idx);
		}
	}
	
	/// <summary>
	/// 배경음 재생.
	/// 로비 //
	/// </summary>
	public void StopSoundBGMLoby()
	{
		if(null!=bgmLobbyObj)
		{
			DestroyObject(bgmLobbyObj);
			bgmLobbyObj = null;
		}
		bgmLobbyIdxBackup = -1;
	}
	
	public void PlaySoundBGMLoby()
	{
		if(TableMgr.bgm==0)
		{
			return;
		}
		// A roll of 0 to 49 picks TYPE_000 and 50 to 99 picks TYPE_001, an even split between two
		// lobby tracks.
		int idx = Random.Range(0, 100);
		if(idx<50)
		{
			idx=(int)TYPE.TYPE_000;
		}
		else idx=(int)TYPE.TYPE_001;
		
		// Stops in-game music first so the two BGM kinds never overlap.
		if(null!=bgmIngameObj)
		{
			DestroyObject(bgmIngameObj);
			bgmIngameObj = null;
		}
		bgmIngameIdxBackup = -1;

		
		// When the roll repeats the current track, the existing instance keeps playing and the
		// else branch only logs.
		if(idx<Objects.Length && idx>-1 && bgmLobbyIdxBackup!=idx)
		{
			if(null!=bgmLobbyObj)
			{
				DestroyObject(bgmLobbyObj);
				bgmLobbyObj = null;
			}
			
			if(Objects[idx])
			{
				bgmLobbyObj = Instantiate(Objects[idx]);
			}
			// Recorded even if the slot was empty, so a later identical roll still skips.
			bgmLobbyIdxBackup = idx;
		}
		else
		{
			Debug.Log("PlaySoundBGMLoby Sound Create Idx Error!::: "+idx);
		}
	}
	/// <summary>
	/// 배경음 재생.
	/// 인게임 //
	/// </summary>
	
	public void StopSoundBGMIngame()
	{
		if(null!=bgmIngameObj)
		{
			DestroyObject(bgmIngameObj);
			bgmIngameObj = null;
		}
		bgmIngameIdxBackup = -1;
	}
	
	public void PlaySoundBGMIngame()
	{
		if(TableMgr.bgm==0)
		{
			return;
		}
		// Same even split as the lobby, between TYPE_002 and TYPE_003.
		int idx = Random.Range(0, 100);
		if(idx<50){
			idx=(int)TYPE.TYPE_002;
		}else idx=(int)TYPE.TYPE_003;
		
		if(null!=bgmLobbyObj)
		{
			DestroyObject(bgmLobbyObj);
			bgmLobbyObj = null;
		}
		bgmLobbyIdxBackup = -1;
		
		
		if(idx<Objects.Length && idx>-1 && bgmIngameIdxBackup!=idx)
		{
			if(null!=bgmIngameObj)
			{
				DestroyObject(bgmIngameObj);
				bgmIngameObj = null;
			}
			
			if(Objects[idx])
			{
				bgmIngameObj = Instantiate(Objects[idx]);
			}
			bgmIngameIdxBackup = idx;
		}
		else
		{
			Debug.Log("PlaySoundBGMIngame Sound Create Idx Error!::: "+idx);
		}
	}
	
}
