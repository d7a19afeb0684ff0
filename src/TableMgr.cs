/*
 * Loads the game's encrypted data tables and keeps the player's progress, counters and settings on
 * disk. Each Load* method decrypts a TextAsset from Resources into the shared currentByteArr,
 * reads a record count and then each record's fields in a fixed order through the *AtOffset
 * readers, and fills a static array. The language-aware getters then read that array by index,
 * using the static language field. Mission progress lives in two 1024-byte arrays on
 * AssemblyCSharp.Constant.Instance: SaveCheckResult updates them after a mission, SaveForEncrypt
 * packs them with counters and strings into a 3072-byte buffer that is encrypted to a file, and
 * LoadForDecrypt reads the same layout back or builds a default one. Settings go through
 * PlayerPrefs via SaveForPrefs and LoadForPrefs, and separate hex-encoded helpers encrypt and
 * decrypt strings exchanged with a server.
 */
using System;
using System.Text;
using System.IO;
using System.Security.Cryptography;
using System.Globalization;
using UnityEngine;

//==============================================================================
/**
* @file        TableMgr.cs
* @version
* @date        2013/07/01
* @ingroup
* @brief       테이블 데이터 (자동생성)
* @remark      테이블 Load mgr
*/
//==============================================================================
public class TableMgr {

	//문화어, 영어, 에스페르, 포루트갈어, 러시아어, 프랑스어, 독일어
	//이탈리아어, 터키어, 인도네시아어, 일본어, 임시, 중국어, 베트남어, 힌디어
    public enum Language
    {
        /// <summary>
        /// Members are numbered from 1, and the number is what SaveForPrefs stores under the
        /// "language" key. Renumbering a member therefore changes which language an existing
        /// install restores. Getters switch on these members and return an empty string, or fall
        /// through to string.Empty, for any value that has no case.
        /// </summary>
        Korean       = 1,
        English      = 2,
        Spanish      = 3,
        Portuguese   = 4,
        Russian      = 5,
        French       = 6,
        German       = 7,
        Italian      = 8,
        Turkish      = 9,
        Indonesian   = 10,
        Japanese     = 11,
        /// <summary>
        /// LoadForPrefs picks Temp when the system language is SystemLanguage.Thai. Every getter
        /// reads the *_Temp column of its table for this member.
        /// </summary>
        Temp         = 12,
        Chinese      = 13,
        Vietnamese   = 14,
        /// <summary>
        /// The system-language switch in LoadForPrefs has no branch that yields Hindi. It is
        /// reached only by restoring a stored preference or by assigning language directly.
        /// </summary>
        Hindi        = 15,
        /// <summary>
        /// Count equals 16 because it follows Hindi = 15. No getter has a case for it, so setting
        /// language to Count makes every text lookup return an empty string.
        /// </summary>
        Count
    }
	/// <summary>
	/// Every text getter reads this field at call time, so changing it switches the language of
	/// later lookups without reloading any table. SaveForPrefs persists it as an int, and
	/// LoadForPrefs casts the stored int back without range checking.
	/// </summary>
	public static Language language = Language.Korean;

    /// <summary>
    /// These settings are plain ints, with 1 as the default that LoadForPrefs restores on a first
    /// run. SaveForPrefs writes each one under a key of the same name, and LoadForPrefs reads them
    /// back only when the "inited" key equals 1.
    /// </summary>
    public static int vivration = 1;
	public static int bgm = 1;
    public static int soundEffect = 1;
    public static int graphicsSetUp = 1;
    /// <summary>
    /// These two are one-shot flags that SaveCheckResult moves from 0 to 1. SaveCheckResult calls
    /// SaveForPrefs right after each change, so the popup and the state change they guard happen
    /// once per install, unless the prefs are cleared.
    /// </summary>
    public static int choice_camp_pop = 0;
    public static int rating_pop = 0;
	#region load flag
    /// <summary>
    /// LoadAll sets this flag after its first pass and never clears it. Later LoadAll calls
    /// therefore do nothing, even if a table failed to load on that first pass.
    /// </summary>
    public static bool loaded = false;
	#endregion
    /// <summary>
    /// This is the plaintext size of the save buffer. Because 3072 is a multiple of the 16-byte AES
    /// block, PKCS7 adds one full padding block, so the file on disk is 3088 bytes. LoadForDecrypt
    /// allocates FILE_LEN+16 bytes to match that size.
    /// </summary>
    private const int FILE_LEN = 3072;
    /// <summary>
    /// This is the number of mission slots in one difficulty row of the progress arrays. Three
    /// difficulty rows of 12 slots give the 36-byte stride per episode used in SaveCheckResult and
    /// in the default layout in LoadForDecrypt.
    /// </summary>
    private const int MISSION_MAX = 12;
    /// <summary>
    /// Each loader sets this to the decrypted table and nulls it when done. ByteToInt16,
    /// ByteToInt32, ByteToInt64, BytesToStr(int,int) and every *AtOffset reader except
    /// LongAtOffsetSaveData read from this one field. Only one table can be parsed at a time, and
    /// the readers throw NullReferenceException if called while it is null.
    /// </summary>
    private static byte[] currentByteArr;
    public static byte _byte = 1;
    public static short _short = 2;
    public static int _int = 3;
    public static long _long = 4;
	//==============================================================================
//	path define
//==============================================================================
    public static string PATH_FIGHTER        			= "11_table/aFighter_Info";
    /// <summary>
    /// Each path is passed to Resources.Load, which takes a path relative to a Resources folder and
    /// without a file extension. The lazy getters reuse the same constants, so renaming an asset
    /// requires changing only the matching constant here.
    /// </summary>
    public static string PATH_FIGHTER_REINFORCE        	= "11_table/aFighterReinforce_Info";
    public static string PATH_NPC            			= "11_table/bNPC_Info";
    public static string PATH_NPC_WEAPON     			= "11_table/bNPC_Weapon_Info";
    public static string PATH_EPISODE        			= "11_table/Episode_Info";
    public static string PATH_MISSION        			= "11_table/epMission_Info";
    public static string PATH_MISSION_TEXT   			= "11_table/epMission_Text";
    public static string PATH_ITEM_CONSUMABLE			= "11_table/Item_Consumable_Info";
    public static string PATH_ITEMDROP       			= "11_table/ItemDrop_Info";
    public static string PATH_ITEMDROPBOX    			= "11_table/ItemDropBox_Info";
    public static string PATH_ITEMDROPRATE   			= "11_table/ItemDropRate_Info";
    public static string PATH_MAP_SPOT       			= "11_table/Map_Spot_Info";
    public static string PATH_WOLRD_CODE     			= "11_table/zWolrdCode";
    public static string PATH_TEXT_UI        			= "11_table/zText_UI";
    public static string PATH_TEXT_MESSAGE   			= "11_table/zText_Message";
    public static string PATH_SHOP_EXCHANGE  			= "11_table/Shop_Exchange_Info";
    public static string PATH_SHOP_FIGHTER   			= "11_table/Shop_Fighter_Info";
    public static string PATH_SHOP_BATTLEZONE			= "11_table/Shop_BattleZone";
//==============================================================================
//	Item_Consumable.ItemType
//==============================================================================
    public const short ITEMTYPE_MISSILE_RESUPPLIES	= 1;
    /// <summary>
    /// These values are compared with Item_Consumable.ItemType, which comes from the table data. A
    /// constant and the number stored in the table must agree for an item to be recognised.
    /// </summary>
    public const short ITEMTYPE_REPAIR_SERVISE		= 2;
    public const short ITEMTYPE_HP					= 3;
    public const short ITEMTYPE_UNIVERSAL_SHIELD	= 4;
    public const short ITEMTYPE_FRESH				= 5;
    public const short ITEMTYPE_TIME_TESTING		= 6;
    public const short ITEMTYPE_AMMO				= 7;
    public const short ITEMTYPE_BOMB				= 8;
//==============================================================================
	//Load from DataSheet and Write .bytes  함수는 수시로 변경됨
//==============================================================================
	/// <summary>
	/// true이면 0번미션 클리어시 ad 보상 획득 못하게 함.
	/// </summary>
  	public static bool isSkipMissionAD()
	{
        // The method returns true only when three conditions hold: episode index 0, difficulty 0,
        // and not a custom mission. Even then it is true only for mission indices 0, 1 and 2.
        // Every other combination returns false, including the same missions on higher
        // difficulties.
        if (0 == EpisodeCtl.selectIdx && 0 == DifficultyBtn.DifficultyLevel && false == CustomOnClick.isCustomMission)
		{
            if (0 == MissionInfoCtl.mSelectIdx || 1 == MissionInfoCtl.mSelectIdx || 2 == MissionInfoCtl.mSelectIdx)
			{
				return true;
			}
		}
		return false;
	}
    /// <summary>
    /// This method records the outcome of a finished mission in the progress array of the player's
    /// group and then rewrites the encrypted save file. Mission slots hold 0, 1 or 2, where the
    /// existing comments show 1 becoming 2 on a clear. The per-episode state bytes at the start of
    /// the array move between the values 4, 1, 2 and 3 as whole difficulty rows are cleared. The
    /// branches for the two groups are identical except for the array they touch, so a rule change
    /// must be made in both.
    /// </summary>
    public static void SaveCheckResult(bool isComplet) {
        // The selected fighter is stored and flushed to PlayerPrefs before anything else, whether
        // or not the mission was completed.
        PlayerPrefs.SetInt("Fighter", MainPivot.selectIdx);
        PlayerPrefs.Save();

			// When isComplet is false, no progress byte changes. The save file is still rewritten
			// by the SaveForEncrypt call at the end, so the kill counters and currencies are
			// persisted after a failed mission as well.
			if( isComplet )
			{
				// Group 1 selects saveData1. Every other value returned by GetGroup, not only 2,
				// falls into the else branch and selects saveData2.
				int group = EpisodeCtl.GetGroup();
				int saveState = -1;
				
				// scoreIdx is computed as 36*episode + 12*difficulty + 20 + mission. For example,
				// episode 1, difficulty 1 and mission 3 give 36 + 12 + 20 + 3 = 71. Episode 0,
				// difficulty 0 and mission 0 give 20, which is the first slot that the default
				// layout in LoadForDecrypt opens.
				int scoreIdx = 0;
				if( 0 < EpisodeCtl.selectIdx ) //0이면 무조건 0
				{
					scoreIdx = 36*EpisodeCtl.selectIdx;
				}
				scoreIdx += MISSION_MAX*DifficultyBtn.DifficultyLevel;
				scoreIdx += 20+MissionInfoCtl.mSelectIdx;
			
				// From here the group 1 branch reads and writes only saveData1. The episode state
				// byte sits at index EpisodeCtl.selectIdx, below the mission rows that start at
				// index 20.
				if( group == 1 )
				{
					saveState = AssemblyCSharp.Constant.Instance.saveData1[ EpisodeCtl.selectIdx ];
					//선택 미션 클리어 저장 (1 -> 2)
					if( AssemblyCSharp.Constant.Instance.saveData1[ scoreIdx ] == 1 )
					{
						// Only an open slot (1) is marked cleared (2). A locked slot (0) or an
						// already cleared slot is left unchanged, so replaying a mission never
						// downgrades its state.
						AssemblyCSharp.Constant.Instance.saveData1[ scoreIdx ] = 2;
					}
					//난이도 아시아, 현재 선택 ep 4일때 전부 클리어하면 1로, 다음 ep 4로 셋팅
					if(DifficultyBtn.DifficultyLevel == 0)
					{
						// On difficulty 0, a clear opens the next mission in the same row and the
						// same mission one row up, at the next difficulty. Each slot is changed
						// only from 0, so a slot that is already open or cleared keeps its value.
						if( AssemblyCSharp.Constant.Instance.saveData1[ scoreIdx+1 ] == 0 )
							AssemblyCSharp.Constant.Instance.saveData1[ scoreIdx+1 ] = 1;
						if( AssemblyCSharp.Constant.Instance.saveData1[ scoreIdx+MISSION_MAX ] == 0 )
							AssemblyCSharp.Constant.Instance.saveData1[ scoreIdx+MISSION_MAX ] = 1;
						// The row check below runs only while the episode state is 4. The default
						// layout gives state 4 to episode 0, and a finished episode gives it to
						// the next one.
						if( AssemblyCSharp.Constant.Instance.saveData1[ EpisodeCtl.selectIdx ] == 4 )
						{
							// Subtracting the mission index gives the start of the current
							// difficulty row. For example, episode 1, difficulty 0 and mission 2
							// give 36 + 0 + 22 = 58, and 58 - 2 = 56 is the row start, which the
							// default layout also opens.
							scoreIdx -= MissionInfoCtl.mSelectIdx;
							int mcount = 0;
							int ccount = 0;	//mission clear count
							// mcount counts the entries of EpisodeCtl.missionIdx that are not -1.
							// ccount counts the cleared slots among the 12 in the row. Only the
							// totals are compared, not which positions match.
							for( int i = 0 ; i < MISSION_MAX ; ++i )
							{
								if( -1 != EpisodeCtl.missionIdx[i] )
								{
									++mcount;
								}
								if( 2 == AssemblyCSharp.Constant.Instance.saveData1[ scoreIdx+i ] )
								{
									++ccount;
								}
							}
							// The first time mission index 2 is cleared on difficulty 0 in an
							// episode in state 4, rating_pop is set to 1 and saved before popup 21
							// is created. Because the flag is saved first, the popup is not shown
							// again on later clears.
							if( 2 == MissionInfoCtl.mSelectIdx && 0 == rating_pop )
							{
								rating_pop = 1;
								TableMgr.SaveForPrefs();
								WaitPopup.state = WaitPopup.STATE.GoogleUpdate;
								TagMgr.GameUIMgr.CreatePopup( 21 );
							}
							// When every existing mission in the row is cleared, the episode state
							// becomes 1. choice_camp_pop then makes the switch of MainUIMgr.state
							// to Main happen only once, and SaveForPrefs persists the flag
							// immediately.
							if( mcount == ccount )
							{
								AssemblyCSharp.Constant.Instance.saveData1[ EpisodeCtl.selectIdx ] = 1;
								if( 0 == choice_camp_pop )
								{
									choice_camp_pop = 1;
									MainUIMgr.state = MainUIMgr.STATE.Main;
									TableMgr.SaveForPrefs();
								}
							}
							//전체 클리어이므로 다음 ep 4로 셋팅
							if( 1 == AssemblyCSharp.Constant.Instance.saveData1[ EpisodeCtl.selectIdx ] && 0 == AssemblyCSharp.Constant.Instance.saveData1[ EpisodeCtl.selectIdx+1 ] )
							{
								AssemblyCSharp.Constant.Instance.saveData1[ EpisodeCtl.selectIdx+1 ] = 4;
							}
						}
					}
					else if(DifficultyBtn.DifficultyLevel == 1)
					{
						//첫번째 난이도 잠금이면 다음난이도를 표시가능 상태로 바꾼다
						if( AssemblyCSharp.Constant.Instance.saveData1[ scoreIdx+MISSION_MAX ] == 0 )
							AssemblyCSharp.Constant.Instance.saveData1[ scoreIdx+MISSION_MAX ] = 1;
						//난이도 베테랑, 현재 선택 ep 1(진행중)이고 전부 클리어하면 2로 셋팅
						if( AssemblyCSharp.Constant.Instance.saveData1[ EpisodeCtl.selectIdx ] == 1 )
						{
							// On difficulty 1, the row is counted only when the episode state is
							// already 1. A veteran row completed before the difficulty 0 row is
							// therefore never recorded as state 2.
							scoreIdx -= MissionInfoCtl.mSelectIdx;
							int mcount = 0;
							int ccount = 0;	//mission clear count
							for( int i = 0 ; i < MISSION_MAX ; ++i )
							{
								if( -1 != EpisodeCtl.missionIdx[i] )
								{
									++mcount;
								}
								if( 2 == AssemblyCSharp.Constant.Instance.saveData1[ scoreIdx+i ] )
								{
									++ccount;
								}
							}
							// The state moves from 1 to 2 only when the totals match. With fewer
							// cleared slots than listed missions, the state stays 1 until a later
							// clear completes the row.
							if( mcount == ccount )
							{
								AssemblyCSharp.Constant.Instance.saveData1[ EpisodeCtl.selectIdx ] = 2;
							}
						}
					}
					else if(DifficultyBtn.DifficultyLevel == 2)
					{
						//난이도 에이스, 전부 클리어하면 현재 선택 ep 3으로 셋팅
						scoreIdx -= MissionInfoCtl.mSelectIdx;
						// On difficulty 2 there is no precondition on the current state and no
						// slot is opened. The state becomes 3 whenever the cleared count equals
						// the mission count, whatever value the state byte held before.
						int mcount = 0;
						int ccount = 0;	//mission clear count
						for( int i = 0 ; i < MISSION_MAX ; ++i )
						{
							if( -1 != EpisodeCtl.missionIdx[i] )
							{
								++mcount;
							}
							if( 2 == AssemblyCSharp.Constant.Instance.saveData1[ scoreIdx+i ] )
							{
								++ccount;
							}
						}
						if( mcount == ccount )
						{
							AssemblyCSharp.Constant.Instance.saveData1[ EpisodeCtl.selectIdx ] = 3;
						}
					}
				}
				else
				{
					// This branch repeats the group 1 rules line for line on saveData2, including
					// the one-shot rating popup and the choice_camp_pop flag. choice_camp_pop and
					// rating_pop are shared between the two groups, so a flag set while playing
					// one group also suppresses it for the other.
					saveState = AssemblyCSharp.Constant.Instance.saveData2[ EpisodeCtl.selectIdx ];
					//선택 미션 클리어 저장 (1 -> 2)
					if( AssemblyCSharp.Constant.Instance.saveData2[ scoreIdx ] == 1 )
					{
						AssemblyCSharp.Constant.Instance.saveData2[ scoreIdx ] = 2;
					}
					//난이도 아시아, 현재 선택 ep 4일때 전부 클리어하면 1로, 다음 ep 4로 셋팅
					if(DifficultyBtn.DifficultyLevel == 0)
					{
						if( AssemblyCSharp.Constant.Instance.saveData2[ scoreIdx+1 ] == 0 )
							AssemblyCSharp.Constant.Instance.saveData2[ scoreIdx+1 ] = 1;
						if( AssemblyCSharp.Constant.Instance.saveData2[ scoreIdx+MISSION_MAX ] == 0 )
							AssemblyCSharp.Constant.Instance.saveData2[ scoreIdx+MISSION_MAX ] = 1;
						if( AssemblyCSharp.Constant.Instance.saveData2[ EpisodeCtl.selectIdx ] == 4 )
						{
							scoreIdx -= MissionInfoCtl.mSelectIdx;
							int mcount = 0;
							int ccount = 0;	//mission clear count
							for( int i = 0 ; i < MISSION_MAX ; ++i )
							{
								if( -1 != EpisodeCtl.missionIdx[i] )
								{
									++mcount;
								}
								if( 2 == AssemblyCSharp.Constant.Instance.saveData2[ scoreIdx+i ] )
								{
									++ccount;
								}
							}
							if( 2 == MissionInfoCtl.mSelectIdx && 0 == rating_pop )
							{
								rating_pop = 1;
								TableMgr.SaveForPrefs();
								WaitPopup.state = WaitPopup.STATE.GoogleUpdate;
								TagMgr.GameUIMgr.CreatePopup( 21 );
							}
							if( mcount == ccount )
							{
								AssemblyCSharp.Constant.Instance.saveData2[ EpisodeCtl.selectIdx ] = 1;
								if( 0 == choice_camp_pop )
								{
									choice_camp_pop = 1;
									MainUIMgr.state = MainUIMgr.STATE.Main;
									TableMgr.SaveForPrefs();
								}
							}
							//전체 클리어이므로 다음 ep 4로 셋팅
							if( 1 == AssemblyCSharp.Constant.Instance.saveData2[ EpisodeCtl.selectIdx ] && 0 == AssemblyCSharp.Constant.Instance.saveData2[ EpisodeCtl.selectIdx+1 ] )
							{
								AssemblyCSharp.Constant.Instance.saveData2[ EpisodeCtl.selectIdx+1 ] = 4;
							}
						}
					}
					else if(DifficultyBtn.DifficultyLevel == 1)
					{
						//첫번째 난이도 잠금이면 다음난이도를 표시가능 상태로 바꾼다
						if( AssemblyCSharp.Constant.Instance.saveData2[ scoreIdx+MISSION_MAX ] == 0 )
							AssemblyCSharp.Constant.Instance.saveData2[ scoreIdx+MISSION_MAX ] = 1;
						//난이도 베테랑, 현재 선택 ep 1(진행중)이고 전부 클리어하면 2로 셋팅
						if( AssemblyCSharp.Constant.Instance.saveData2[ EpisodeCtl.selectIdx ] == 1 )
						{
							scoreIdx -= MissionInfoCtl.mSelectIdx;
							int mcount = 0;
							int ccount = 0;	//mission clear count
							for( int i = 0 ; i < MISSION_MAX ; ++i )
							{
								if( -1 != EpisodeCtl.missionIdx[i] )
								{
									++mcount;
								}
								if( 2 == AssemblyCSharp.Constant.Instance.saveData2[ scoreIdx+i ] )
								{
									++ccount;
								}
							}
							if( mcount == ccount )
							{
								AssemblyCSharp.Constant.Instance.saveData2[ EpisodeCtl.selectIdx ] = 2;
							}
						}
					}
					else if(DifficultyBtn.DifficultyLevel == 2)
					{
						//난이도 에이스, 전부 클리어하면 현재 선택 ep 3으로 셋팅
						scoreIdx -= MissionInfoCtl.mSelectIdx;
						int mcount = 0;
						int ccount = 0;	//mission clear count
						for( int i = 0 ; i < MISSION_MAX ; ++i )
						{
							if( -1 != EpisodeCtl.missionIdx[i] )
							{
								++mcount;
							}
							if( 2 == AssemblyCSharp.Constant.Instance.saveData2[ scoreIdx+i ] )
							{
								++ccount;
							}
						}
						if( mcount == ccount )
						{
							AssemblyCSharp.Constant.Instance.saveData2[ EpisodeCtl.selectIdx ] = 3;
						}
					}
				}
			}
		// The save is rewritten on every call. Passing true releases the buffer afterwards, so
		// saveData is null again when this method returns.
		SaveForEncrypt( true );
    }
	/// <summary>
	/// The persistent data path and the file name are joined directly, with no separator inserted.
	/// SaveForEncrypt, isSaveEncrypt and LoadForDecrypt repeat the same expression inline, so
	/// changing the location means changing all four places.
	/// </summary>
	public static string GetSaveFilePath()
	{
        return Application.persistentDataPath + AssemblyCSharp.Constant.Instance.GET_LOCAL_SAVE_FILENAME();
    }
	/// <summary>
	/// This buffer is shared by the save and load paths and by LongAtOffsetSaveData and
	/// ByteToInt64SaveData. For LoadForDecrypt(true), the caller must first place the encrypted
	/// bytes in this field, because that path decrypts saveData as it is instead of reading the
	/// file.
	/// </summary>
	public static byte[] saveData = null;
	/// <summary>
	/// The method packs progress and counters into a fixed layout and writes it encrypted. Bytes
	/// 0-1023 hold saveData1 and bytes 1024-2047 hold saveData2. Nine 8-byte values fill bytes
	/// 2048-2119. They are followed by the airplane string, the upgrade string and the CreateDB
	/// byte. LoadForDecrypt must read the same fields in the same order.
	/// </summary>
	public static void SaveForEncrypt(bool isfree) {
        // A new zeroed buffer is allocated on every call, so the bytes after CreateDB up to 3072
        // are always zero before encryption.
        saveData = new byte[FILE_LEN];
		int offset = 0;
		// The loop copies exactly 1024 bytes from each progress array, so both arrays must have at
		// least 1024 entries or the copy throws IndexOutOfRangeException.
		for( offset = 0 ; offset < 1024 ; ++offset )
		{
            saveData[offset] = AssemblyCSharp.Constant.Instance.saveData1[offset];
            saveData[offset + 1024] = AssemblyCSharp.Constant.Instance.saveData2[offset];
		}
		// The offset is reset to the fixed start of the counter area. It does not depend on where
		// the loop stopped.
		offset = 2048;
        
        // Each call writes 8 little-endian bytes and advances offset by 8. The four kill counters
        // therefore occupy bytes 2048-2079, before the currencies.
        TableMgr.Int64ToByteSaveData(NPCMgr.InfantryKilled, ref offset);
        TableMgr.Int64ToByteSaveData(NPCMgr.AircraftsDestroyed, ref offset);
        TableMgr.Int64ToByteSaveData(NPCMgr.VehiclesDestroyed, ref offset);
        TableMgr.Int64ToByteSaveData(NPCMgr.BuildingsDestroyed, ref offset);
		
		//free ad 
        TableMgr.Int64ToByteSaveData(AssemblyCSharp.Constant.Instance.userFreeAD, ref offset);
        TableMgr.Int64ToByteSaveData(AssemblyCSharp.Constant.Instance.userBP, ref offset);

		//돈
        TableMgr.Int64ToByteSaveData(AssemblyCSharp.Constant.Instance.userM, ref offset);
        TableMgr.Int64ToByteSaveData(AssemblyCSharp.Constant.Instance.userGold, ref offset);

		//group
        TableMgr.Int64ToByteSaveData(AssemblyCSharp.Constant.Instance.userGroup, ref offset);

        //0:미구매(잠김) 1:보유중  
        char[] ch = AssemblyCSharp.Constant.Instance.userAirplaneIdx.ToCharArray();
		for( int i = 0 ; i < ch.Length ; ++i )
		{
            saveData[offset] = (byte)ch[i];
            ++offset;
		}
        
        //강화 여부 : 0은 강화 안함 . 1,2,3, ... 레벨 
        ch = AssemblyCSharp.Constant.Instance.userUp.ToCharArray();
		for( int i = 0 ; i < ch.Length ; ++i )
		{
            saveData[offset] = (byte)ch[i];
            ++offset;
		}

        // CreateDB is the last byte of the layout. Its position depends on the combined length of
        // the two strings written before it.
        saveData[offset++] = AssemblyCSharp.Constant.Instance.CreateDB;

        // In development builds, every value just packed is logged so that the saved layout can be
        // checked against what LoadForDecrypt reports later.
        if (Debug.isDebugBuild)
        {
            Debug.Log("NPCMgr.InfantryKilled : " + NPCMgr.InfantryKilled);
            Debug.Log("NPCMgr.AircraftsDestroyed : " + NPCMgr.AircraftsDestroyed);
            Debug.Log("NPCMgr.VehiclesDestroyed : " + NPCMgr.VehiclesDestroyed);
            Debug.Log("NPCMgr.BuildingsDestroyed : " + NPCMgr.BuildingsDestroyed);

            Debug.Log("Constant.Instance.userFreeAD : " + AssemblyCSharp.Constant.Instance.userFreeAD);
            Debug.Log("Constant.Instance.userBP : " + AssemblyCSharp.Constant.Instance.userBP);
            Debug.Log("Constant.Instance.userM : " + AssemblyCSharp.Constant.Instance.userM);
            Debug.Log("Constant.Instance.userGold : " + AssemblyCSharp.Constant.Instance.userGold);
            Debug.Log("Constant.Instance.userGroup : " + AssemblyCSharp.Constant.Instance.userGroup);
            Debug.Log("Constant.Instance.userAirplaneIdx : " + AssemblyCSharp.Constant.Instance.userAirplaneIdx);
            Debug.Log("Constant.Instance.userUp : " + AssemblyCSharp.Constant.Instance.userUp);
            Debug.Log("Constant.Instance.CreateDB : " + AssemblyCSharp.Constant.Instance.CreateDB);
        }

        // Reaching FILE_LEN produces only a log entry. Encryption and the file write still run
        // afterwards.
        if ( FILE_LEN <= offset )
		{
            Debug.Log("SAVE FILE ERROR!!  "+AssemblyCSharp.Constant.Instance.GET_LOCAL_SAVE_FILENAME());
		}
		
        // The buffer variable is replaced with the ciphertext. For the 3072-byte plaintext, the
        // ciphertext is 3088 bytes, and that is the array written below.
        saveData = Encrypt(saveData, KeyData());
		// FileMode.Create replaces an existing file or creates a new one, so each save overwrites
		// the previous file completely.
		FileStream fs = File.Open(Application.persistentDataPath+AssemblyCSharp.Constant.Instance.GET_LOCAL_SAVE_FILENAME(), FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite );
        fs.Write(saveData, 0, saveData.Length);
        fs.Close();
        fs = null;

		// With isfree false, saveData keeps the encrypted bytes just written, not the plaintext
		// layout, until some later code replaces or clears it.
		if( isfree )
        	saveData = null;
    }
    /// <summary>
    /// A save exists exactly when the file exists. The contents are not checked, so a truncated or
    /// damaged file still makes LoadForDecrypt take the decrypt path.
    /// </summary>
    public static bool isSaveEncrypt() {
        return File.Exists(Application.persistentDataPath+AssemblyCSharp.Constant.Instance.GET_LOCAL_SAVE_FILENAME());
    }

    /// <summary>
    /// The method restores progress from the local file, or from bytes already placed in saveData
    /// when isServer is true. When neither source is available, it builds a default layout and
    /// saves it. The server path restores only the two progress arrays and the four kill counters.
    /// </summary>
    public static void LoadForDecrypt(bool isServer) {
        // The server flag bypasses the file check. With isServer true, saveData must already hold
        // ciphertext, or Decrypt receives null.
        if (isSaveEncrypt() || isServer) {
            int offset = 0;
            if (!isServer)
            {
                // The 3088-byte buffer matches the length of the ciphertext that SaveForEncrypt
                // writes for a 3072-byte plaintext.
                saveData = new byte[FILE_LEN+16];
                FileStream fs = File.Open(Application.persistentDataPath+AssemblyCSharp.Constant.Instance.GET_LOCAL_SAVE_FILENAME(), FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite );
                fs.Read(saveData, 0, saveData.Length);
                fs.Close();
                fs = null;
            }
            // If the bytes were encrypted with another key or are damaged, the PKCS7 padding check
            // in Decrypt throws CryptographicException. The exception leaves this method before
            // any progress array is changed.
            saveData = Decrypt(saveData, KeyData());
            // Offsets 0-1023 go back to saveData1 and offsets 1024-2047 go back to saveData2,
            // mirroring the copy loop in SaveForEncrypt.
            for (offset = 0; offset < 1024; ++offset)
            {
                AssemblyCSharp.Constant.Instance.saveData1[offset] = saveData[offset];
                AssemblyCSharp.Constant.Instance.saveData2[offset] = saveData[offset + 1024];
            }
            offset = 2048;

            // The kill counters are read in the same order they were written, each taking 8 bytes
            // starting at offset 2048.
            NPCMgr.InfantryKilled = TableMgr.LongAtOffsetSaveData(ref offset);

            NPCMgr.AircraftsDestroyed = TableMgr.LongAtOffsetSaveData(ref offset);
            NPCMgr.VehiclesDestroyed = TableMgr.LongAtOffsetSaveData(ref offset);
            NPCMgr.BuildingsDestroyed = TableMgr.LongAtOffsetSaveData(ref offset);

			//서버와 통신해 다운받을때에는 사용x
			if (!isServer) {
	            // The currencies, group, strings and CreateDB are restored only from the local
	            // file. With isServer true, the values already held by Constant.Instance are kept.
	            AssemblyCSharp.Constant.Instance.userFreeAD = (int)TableMgr.LongAtOffsetSaveData(ref offset);
	            AssemblyCSharp.Constant.Instance.userBP = (int)TableMgr.LongAtOffsetSaveData(ref offset);

	            AssemblyCSharp.Constant.Instance.userM = (int)TableMgr.LongAtOffsetSaveData(ref offset);
	            AssemblyCSharp.Constant.Instance.userGold = (int)TableMgr.LongAtOffsetSaveData(ref offset);

	            AssemblyCSharp.Constant.Instance.userGroup = (int)TableMgr.LongAtOffsetSaveData(ref offset);

                // The existing string supplies the length, so exactly that many bytes are
                // consumed. Each byte becomes one char in the range 0-255.
                char[] ch = AssemblyCSharp.Constant.Instance.userAirplaneIdx.ToCharArray();
	            for( int i = 0 ; i < ch.Length ; ++i )
	            {
	                ch[i] = (char)saveData[offset];
	                ++offset;
	            }
                // A new string is built from the filled array, replacing the previous value of the
                // same length.
                AssemblyCSharp.Constant.Instance.userAirplaneIdx = new string( ch );

                ch = AssemblyCSharp.Constant.Instance.userUp.ToCharArray();
	            for( int i = 0 ; i < ch.Length ; ++i )
	            {
	                ch[i] = (char)saveData[offset];
	                ++offset;
	            }
                AssemblyCSharp.Constant.Instance.userUp = new string( ch );

                // CreateDB is read from the position that follows both strings, which matches
                // where SaveForEncrypt put it only if both string lengths are unchanged.
                AssemblyCSharp.Constant.Instance.CreateDB = saveData[offset++];
			}

            if (Debug.isDebugBuild) {
                Debug.Log("NPCMgr.InfantryKilled : " + NPCMgr.InfantryKilled);
                Debug.Log("NPCMgr.AircraftsDestroyed : " + NPCMgr.AircraftsDestroyed);
                Debug.Log("NPCMgr.VehiclesDestroyed : " + NPCMgr.VehiclesDestroyed);
                Debug.Log("NPCMgr.BuildingsDestroyed : " + NPCMgr.BuildingsDestroyed);

                Debug.Log("Constant.Instance.userFreeAD : " + AssemblyCSharp.Constant.Instance.userFreeAD);
                Debug.Log("Constant.Instance.userBP : " + AssemblyCSharp.Constant.Instance.userBP);
                Debug.Log("Constant.Instance.userM : " + AssemblyCSharp.Constant.Instance.userM);
                Debug.Log("Constant.Instance.userGold : " + AssemblyCSharp.Constant.Instance.userGold);
                Debug.Log("Constant.Instance.userGroup : " + AssemblyCSharp.Constant.Instance.userGroup);
                Debug.Log("Constant.Instance.userAirplaneIdx : " + AssemblyCSharp.Constant.Instance.userAirplaneIdx);
                Debug.Log("Constant.Instance.userUp : " + AssemblyCSharp.Constant.Instance.userUp);
                Debug.Log("Constant.Instance.CreateDB : " + AssemblyCSharp.Constant.Instance.CreateDB);
            }

	        // The buffer is released after restoring on both the file path and the server path.
	        saveData = null;
        } 
	    else 
        {
	        // A new profile gives episode 0 state 4, which is the state the difficulty 0 row check
	        // in SaveCheckResult requires.
	        AssemblyCSharp.Constant.Instance.saveData1[0] = 4;

	        // Only the first slot of difficulty 0 is opened in each of 20 episode blocks, at 20 +
	        // 36*k for k from 0 to 19. For example, k = 19 gives 20 + 684 = 704. All other slots
	        // start at 0, which means locked.
	        AssemblyCSharp.Constant.Instance.saveData1[20] = 1;
	        AssemblyCSharp.Constant.Instance.saveData1[56] = 1;
	        AssemblyCSharp.Constant.Instance.saveData1[92] = 1;
	        AssemblyCSharp.Constant.Instance.saveData1[128] = 1;
	        AssemblyCSharp.Constant.Instance.saveData1[164] = 1;
	        AssemblyCSharp.Constant.Instance.saveData1[200] = 1;
	        AssemblyCSharp.Constant.Instance.saveData1[236] = 1;
	        AssemblyCSharp.Constant.Instance.saveData1[272] = 1;
	        AssemblyCSharp.Constant.Instance.saveData1[308] = 1;
	        AssemblyCSharp.Constant.Instance.saveData1[344] = 1;
	        AssemblyCSharp.Constant.Instance.saveData1[380] = 1;
	        AssemblyCSharp.Constant.Instance.saveData1[416] = 1;
	        AssemblyCSharp.Constant.Instance.saveData1[452] = 1;
	        AssemblyCSharp.Constant.Instance.saveData1[488] = 1;
	        AssemblyCSharp.Constant.Instance.saveData1[524] = 1;
	        AssemblyCSharp.Constant.Instance.saveData1[560] = 1;
	        AssemblyCSharp.Constant.Instance.saveData1[596] = 1;
	        AssemblyCSharp.Constant.Instance.saveData1[632] = 1;
	        AssemblyCSharp.Constant.Instance.saveData1[668] = 1;
	        AssemblyCSharp.Constant.Instance.saveData1[704] = 1;

	        // The second group gets exactly the same starting layout, so both groups begin with
	        // the same open missions.
	        AssemblyCSharp.Constant.Instance.saveData2[0] = 4;

	        AssemblyCSharp.Constant.Instance.saveData2[20] = 1;
	        AssemblyCSharp.Constant.Instance.saveData2[56] = 1;
	        AssemblyCSharp.Constant.Instance.saveData2[92] = 1;
	        AssemblyCSharp.Constant.Instance.saveData2[128] = 1;
	        AssemblyCSharp.Constant.Instance.saveData2[164] = 1;
	        AssemblyCSharp.Constant.Instance.saveData2[200] = 1;
	        AssemblyCSharp.Constant.Instance.saveData2[236] = 1;
	        AssemblyCSharp.Constant.Instance.saveData2[272] = 1;
	        AssemblyCSharp.Constant.Instance.saveData2[308] = 1;
	        AssemblyCSharp.Constant.Instance.saveData2[344] = 1;
	        AssemblyCSharp.Constant.Instance.saveData2[380] = 1;
	        AssemblyCSharp.Constant.Instance.saveData2[416] = 1;
	        AssemblyCSharp.Constant.Instance.saveData2[452] = 1;
	        AssemblyCSharp.Constant.Instance.saveData2[488] = 1;
	        AssemblyCSharp.Constant.Instance.saveData2[524] = 1;
	        AssemblyCSharp.Constant.Instance.saveData2[560] = 1;
	        AssemblyCSharp.Constant.Instance.saveData2[596] = 1;
	        AssemblyCSharp.Constant.Instance.saveData2[632] = 1;
	        AssemblyCSharp.Constant.Instance.saveData2[668] = 1;
	        AssemblyCSharp.Constant.Instance.saveData2[704] = 1;

            // The kill counters are reset here. The currencies and the two strings keep whatever
            // values Constant.Instance holds, and SaveForEncrypt writes those values into the new
            // file.
            NPCMgr.InfantryKilled = 0;
            NPCMgr.AircraftsDestroyed = 0;
            NPCMgr.VehiclesDestroyed = 0;
            NPCMgr.BuildingsDestroyed = 0;

	        // Writing the file right away makes isSaveEncrypt true on the next launch, so the
	        // defaults are built only once.
	        SaveForEncrypt(true);
	    }
	}

	/// <summary>
	/// Every setting is written under its own key, together with the "inited" marker. Only the
	/// first five are logged in development builds.
	/// </summary>
	public static void SaveForPrefs() {
        // LoadForPrefs uses this marker to choose between restoring stored values and applying
        // first-run defaults, so it must be written along with the settings.
        PlayerPrefs.SetInt("inited", 1);
		PlayerPrefs.SetInt( "language", (int)language );
        PlayerPrefs.SetInt("vivration", vivration);
        PlayerPrefs.SetInt("bgm", bgm);
        PlayerPrefs.SetInt("soundEffect", soundEffect);
        PlayerPrefs.SetInt("graphicsSetUp", graphicsSetUp);
        PlayerPrefs.SetInt("choice_camp_pop", choice_camp_pop);
        PlayerPrefs.SetInt("rating_pop", rating_pop);

        // PlayerPrefs.Save flushes the values to storage immediately instead of waiting for the
        // application to quit.
        PlayerPrefs.Save();  
		if (Debug.isDebugBuild) {
			Debug.Log("language : "+language);
			Debug.Log("vivration : "+vivration);
			Debug.Log("bgm : "+bgm);
			Debug.Log("soundEffect : "+soundEffect);
			Debug.Log("graphicsSetUp : "+graphicsSetUp);
		}
    }

	/// <summary>
	/// This method must run before any text getter that depends on language is used. Otherwise the
	/// getters use the field's initial value, Korean.
	/// </summary>
	public static void LoadForPrefs() {
        // The selected fighter is read before the "inited" check. PlayerPrefs.GetInt returns 0 for
        // a key that was never set, so a fresh install selects index 0.
        MainPivot.selectIdx = PlayerPrefs.GetInt("Fighter");
        // Stored values are used only after SaveForPrefs has run at least once and written
        // "inited" = 1.
        if (PlayerPrefs.GetInt("inited") == 1) {
            // The stored int is cast straight to Language. A value outside 1-15 would make every
            // getter return an empty string.
            language = (Language)PlayerPrefs.GetInt("language");
			vivration = PlayerPrefs.GetInt("vivration");
			bgm = PlayerPrefs.GetInt("bgm");
			soundEffect = PlayerPrefs.GetInt("soundEffect");
			graphicsSetUp = PlayerPrefs.GetInt("graphicsSetUp");
			choice_camp_pop = PlayerPrefs.GetInt("choice_camp_pop");
			rating_pop = PlayerPrefs.GetInt("rating_pop");
            // Only the value 1 sets the NGUI sound volume here. Any other stored value leaves
            // NGUITools.soundVolume as it is.
            if (soundEffect == 1)
            {
                NGUITools.soundVolume = 1f;
            }
        } 
		else 
        {
            // On a first run, the language follows the device setting. Thai maps to Temp, and any
            // language without a case, including Hindi, falls back to English.
            switch (Application.systemLanguage) {
                case SystemLanguage.Korean: 	language = Language.Korean;break;
                case SystemLanguage.English: 	language = Language.English;break;
                case SystemLanguage.Spanish: 	language = Language.Spanish;break;
                case SystemLanguage.Portuguese: language = Language.Portuguese;break;
                case SystemLanguage.Russian: 	language = Language.Russian;break;
                case SystemLanguage.French: 	language = Language.French;break;
                case SystemLanguage.German: 	language = Language.German;break;
                case SystemLanguage.Italian: 	language = Language.Italian;break;
				case SystemLanguage.Turkish: 	language = Language.Turkish;break;
				case SystemLanguage.Indonesian: language = Language.Indonesian;break;
				case SystemLanguage.Japanese: 	language = Language.Japanese;break;
				case SystemLanguage.Thai: 		language = Language.Temp;break;
				case SystemLanguage.Chinese: 	language = Language.Chinese;break;
				case SystemLanguage.Vietnamese: language = Language.Vietnamese;break;
                default: 			            language = Language.English;break;
            }
			vivration = 1;
			bgm = 1;
			soundEffect = 1;
			graphicsSetUp = 1;
			choice_camp_pop = 0;
			rating_pop = 0;
            // The defaults are written together with "inited", so the next launch takes the
            // restore branch above.
            SaveForPrefs();
        }

        if (Debug.isDebugBuild) {
            Debug.Log("language : "+language);
			Debug.Log("vivration : "+vivration);
			Debug.Log("bgm : "+bgm);
			Debug.Log("soundEffect : "+soundEffect);
			Debug.Log("graphicsSetUp : "+graphicsSetUp);
        }
    }

	#region fighter
	//fighter 테이블 전역
    public static Fighter[] fighter;
	//fighter 테이블 클래스
    public class Fighter {
        /// <summary>
        /// Field types here do not decide byte widths. LoadFighter does: for example, BombCoolTime
        /// is a float that LoadFighter computes from a 2-byte value divided by 1000.
        /// </summary>
        public int Index;
        public short Group;
        public string Model;
        public short Grade;
        public int HP;
        public int TopSpeed;
        public int TurnRate;
        public int Avoidability;
        public short WingType;
        public short GunLoad;
        public string GunModel;
        public int BulletLoad;
        public int BulletAccuracy;
        public int BulletDPower;
        public short RateOfFire;
        public short BulletReloadTime;
        public int BulletRange;
        public int BulletCost;
        public string FireModel;
        public int FireLoad;
        public int FireAccuracy;
        public int FireDPower;
        public short FireRateOfFire;
        public short FireReloadTime;
        public int FireRange;
        public int FireCost;
        public string BomModel;
        public int BombLoad;
        public int BombAccuracy;
        public int BombDPower;
        public int BombDRadius;
        public float BombCoolTime;
        public short BombCost;
        public string RocketModel;
        public short RocketLoad;
        public int RocketAccuracy;
        public int RocketDPower;
        public int RocketDRadius;
        public float RocketCoolTime;
        public int RocketRange;
        public int RocketCost;
        public int FlechetteLoad;
        public int FlechAccuracy;
        public int FlechDPower;
        public int FlechDRadius;
        public float FlechCoolTime;
        public int FlechCost;
        public short GunFireEffect;
        public short GunBulletEffect;
        public short GunFireSound;
        public short GunBulletSound;
        public short RoketFireEffect;
        public short RoketBulletEffect;
        public short RoketHitEffect;
        public short RoketFireSound;
        public short RoketBulletSound;
        public short RoketHitSound;
        public short BombFireEffect;
        public short BombBulletEffect;
        public short BombHitEffect;
        public short BombFireSound;
        public short BombBulletSound;
        public short BombHitSound;
        public short TopSpeedUI;
    }

	/// <summary>
	/// The table speed is multiplied by 7.2 and truncated toward zero. For example, TopSpeed 50
	/// gives 360, and 51 gives 367 (from 367.2). fighter must already be loaded and idx must be in
	/// range, or the access throws.
	/// </summary>
	public static int Fighter_TopSpeedUI( int idx )
	{
		return (int)(fighter[idx].TopSpeed * 7.2f);
	}
    /// <summary>
    /// LoadFighter shows the layout every table loader follows. After decryption come a 2-byte
    /// little-endian record count and then the records. Each record starts with a 2-byte value that
    /// is read and discarded, followed by the fields in declaration order. Each field is 2 or 4
    /// bytes, or a 2-byte length plus UTF-8 text. Reading one field with the wrong width shifts
    /// every later field of all remaining records.
    /// </summary>
    public static void LoadFighter( TextAsset text ) {
        // A table that is already loaded is never reloaded, so a second call with a different
        // asset is ignored.
        if (fighter != null)
        {
            if (Debug.isDebugBuild) Debug.Log("TableMgr : fighter is already loaded");
            return;
        }
        // The Unity object test treats a null or destroyed TextAsset as false. The loader then
        // logs and returns, leaving fighter null.
        if (text) {
            if (Debug.isDebugBuild) Debug.Log(text.name);
        } else { 
            Debug.Log("fighter Loading Error!!");
            return;
        }
        // The asset is decrypted with the same key that SaveForEncrypt uses for the save file. A
        // key mismatch throws CryptographicException before fighter is assigned.
        currentByteArr = Decrypt(text.bytes, KeyData());
        int offset = 0;
        // The count is read as a signed 16-bit value. A stored count above 32767 reads as
        // negative, and allocating an array with a negative size throws OverflowException.
        short count = ByteToInt16(offset);
        offset += 2;
        fighter = new Fighter[count];
        for (int i = 0; i < count; i++)
        {
			// The leading 2-byte value of each record is consumed and discarded before the new
			// object is created. The Index that follows is a separate 4-byte field.
			ShortAtOffset(ref offset);fighter[i] = new Fighter();
			fighter[i].Index = IntAtOffset(ref offset);
			fighter[i].Group = ShortAtOffset(ref offset);
			// A string field consumes 2 bytes of length plus that many bytes of UTF-8, so its
			// width in the record varies.
			fighter[i].Model = StringAtOffset(ref offset);
			fighter[i].Grade = ShortAtOffset(ref offset);
			fighter[i].HP = IntAtOffset(ref offset);
			fighter[i].TopSpeed = IntAtOffset(ref offset);
			fighter[i].TurnRate = IntAtOffset(ref offset);
			fighter[i].Avoidability = IntAtOffset(ref offset);
			fighter[i].WingType = ShortAtOffset(ref offset);
			fighter[i].GunLoad = ShortAtOffset(ref offset);
			fighter[i].GunModel = StringAtOffset(ref offset);
			fighter[i].BulletLoad = IntAtOffset(ref offset);
			fighter[i].BulletAccuracy = IntAtOffset(ref offset);
			fighter[i].BulletDPower = IntAtOffset(ref offset);
			fighter[i].RateOfFire = ShortAtOffset(ref offset);
			fighter[i].BulletReloadTime = ShortAtOffset(ref offset);
			fighter[i].BulletRange = IntAtOffset(ref offset);
			fighter[i].BulletCost = IntAtOffset(ref offset);
			fighter[i].FireModel = StringAtOffset(ref offset);
			fighter[i].FireLoad = IntAtOffset(ref offset);
			fighter[i].FireAccuracy = IntAtOffset(ref offset);
			fighter[i].FireDPower = IntAtOffset(ref offset);
			fighter[i].FireRateOfFire = ShortAtOffset(ref offset);
			fighter[i].FireReloadTime = ShortAtOffset(ref offset);
			fighter[i].FireRange = IntAtOffset(ref offset);
			fighter[i].FireCost = IntAtOffset(ref offset);
			fighter[i].BomModel = StringAtOffset(ref offset);
			fighter[i].BombLoad = IntAtOffset(ref offset);
			fighter[i].BombAccuracy = IntAtOffset(ref offset);
			fighter[i].BombDPower = IntAtOffset(ref offset);
			fighter[i].BombDRadius = IntAtOffset(ref offset);
			// The cool time is stored as a 2-byte value in thousandths. For example, 1500 becomes
			// 1.5f. The largest value a signed short can hold, 32767, limits this to about 32.8.
			fighter[i].BombCoolTime = ShortAtOffset(ref offset)/1000.0f;
			fighter[i].BombCost = ShortAtOffset(ref offset);
			fighter[i].RocketModel = StringAtOffset(ref offset);
			fighter[i].RocketLoad = ShortAtOffset(ref offset);
			fighter[i].RocketAccuracy = IntAtOffset(ref offset);
			fighter[i].RocketDPower = IntAtOffset(ref offset);
			fighter[i].RocketDRadius = IntAtOffset(ref offset);
			fighter[i].RocketCoolTime = ShortAtOffset(ref offset)/1000.0f;
			fighter[i].RocketRange = IntAtOffset(ref offset);
			fighter[i].RocketCost = IntAtOffset(ref offset);
			fighter[i].FlechetteLoad = IntAtOffset(ref offset);
			fighter[i].FlechAccuracy = IntAtOffset(ref offset);
			fighter[i].FlechDPower = IntAtOffset(ref offset);
			fighter[i].FlechDRadius = IntAtOffset(ref offset);
			fighter[i].FlechCoolTime = ShortAtOffset(ref offset)/1000.0f;
			fighter[i].FlechCost = IntAtOffset(ref offset);
			fighter[i].GunFireEffect = ShortAtOffset(ref offset);
			fighter[i].GunBulletEffect = ShortAtOffset(ref offset);
			fighter[i].GunFireSound = ShortAtOffset(ref offset);
			fighter[i].GunBulletSound = ShortAtOffset(ref offset);
			fighter[i].RoketFireEffect = ShortAtOffset(ref offset);
			fighter[i].RoketBulletEffect = ShortAtOffset(ref offset);
			fighter[i].RoketHitEffect = ShortAtOffset(ref offset);
			fighter[i].RoketFireSound = ShortAtOffset(ref offset);
			fighter[i].RoketBulletSound = ShortAtOffset(ref offset);
			fighter[i].RoketHitSound = ShortAtOffset(ref offset);
			fighter[i].BombFireEffect = ShortAtOffset(ref offset);
			fighter[i].BombBulletEffect = ShortAtOffset(ref offset);
			fighter[i].BombHitEffect = ShortAtOffset(ref offset);
			fighter[i].BombFireSound = ShortAtOffset(ref offset);
			fighter[i].BombBulletSound = ShortAtOffset(ref offset);
			fighter[i].BombHitSound = ShortAtOffset(ref offset);
			// TopSpeedUI is stored as a separate column. Fighter_TopSpeedUI does not use it and
			// computes its value from TopSpeed instead.
			fighter[i].TopSpeedUI = ShortAtOffset(ref offset);
            if (Debug.isDebugBuild) Debug.Log(fighter[i].Model);
        }
        // Releasing the shared buffer means any *AtOffset call after this point fails until
        // another loader sets the buffer again.
        currentByteArr = null;
        // This clears only the local parameter. The caller's reference and the Resources asset are
        // not affected.
        text = null;
    }
	#endregion
	#region fighter reinforce
	//fighterReinforce 테이블 전역
    public static FighterReinforce[] fighterReinforce;
	//fighterReinforce 테이블 클래스
    public class FighterReinforce {
        /// <summary>
        /// Unlike Fighter, the cool times in this table come from 4-byte values divided by 1000,
        /// and most weapon fields, including the model columns, are read as 4-byte ints.
        /// </summary>
        public int ItemID;
        public short Fee;
		public short RType; 	//강화타입(1:속도/회전률 2:HP 3:미사일 4:폭탄 5:미사일 6:프레쳇 7:회피율)
		public int RLevel; 		//강화레벨(1~8단계)
        public int HP;
        public int TopSpeed;
        public short TurnRate;
        public short Avoidability;
        public short WingType;
        public short GunLoad;
        public string GunModel;
        public int BulletLoad;
        public int BulletAccuracy;
        public int BulletDPower;
        public int RateOfFire;
        public int BulletReloadTime;
        public int BulletRange;
        public int BulletCost;
        public int FireModel;
        public int FireLoad;
        public int FireAccuracy;
        public int FireDPower;
        public int FireRateOfFire;
        public int FireReloadTime;
        public int FireRange;
        public int FireCost;
        public int BomModel;
        public int BombLoad;
        public int BombAccuracy;
        public int BombDPower;
        public int BombDRadius;
        public float BombCoolTime;
        public int BombRange;
        public int BombCost;
        public int RocketModel;
        public int RocketLoad;
        public int RocketAccuracy;
        public int RocketDPower;
        public int RocketDRadius;
        public float RocketCoolTime;
        public int RocketRange;
        public int RocketCost;
        public int FlechetteLoad;
        public int FlechAccuracy;
        public int FlechDPower;
        public int FlechDRadius;
        public int FlechRange;
        public float FlechCoolTime;
        public int FlechCost;
    }
    /// <summary>
    /// This loader follows the layout described for LoadFighter. Its records mix 2-byte fields
    /// (Fee, RType, TurnRate, Avoidability, WingType, GunLoad) with 4-byte ints and one
    /// length-prefixed string.
    /// </summary>
    public static void LoadFighterReinforce( TextAsset text ) {
        if (fighterReinforce != null)
        {
            if (Debug.isDebugBuild) Debug.Log("TableMgr : FighterReinforce is already loaded");
            return;
        }
        if (text) {
            if (Debug.isDebugBuild) Debug.Log(text.name);
        } else { 
            Debug.Log("FighterReinforce Loading Error!!");
            return;
        }
        currentByteArr = Decrypt(text.bytes, KeyData());
        int offset = 0;
        short count = ByteToInt16(offset);
        offset += 2;
        fighterReinforce = new FighterReinforce[count];
        for (int i = 0; i < count; i++)
        {
			// The discarded 2-byte value comes first, and then ItemID, a 4-byte field.
			ShortAtOffset(ref offset);fighterReinforce[i] = new FighterReinforce();
			fighterReinforce[i].ItemID = IntAtOffset(ref offset);
			fighterReinforce[i].Fee = ShortAtOffset(ref offset);
			fighterReinforce[i].RType = ShortAtOffset(ref offset);
			fighterReinforce[i].RLevel = IntAtOffset(ref offset);
			fighterReinforce[i].HP = IntAtOffset(ref offset);
			fighterReinforce[i].TopSpeed = IntAtOffset(ref offset);
			fighterReinforce[i].TurnRate = ShortAtOffset(ref offset);
			fighterReinforce[i].Avoidability = ShortAtOffset(ref offset);
			fighterReinforce[i].WingType = ShortAtOffset(ref offset);
			fighterReinforce[i].GunLoad = ShortAtOffset(ref offset);
			fighterReinforce[i].GunModel = StringAtOffset(ref offset);
			fighterReinforce[i].BulletLoad = IntAtOffset(ref offset);
			fighterReinforce[i].BulletAccuracy = IntAtOffset(ref offset);
			fighterReinforce[i].BulletDPower = IntAtOffset(ref offset);
			fighterReinforce[i].RateOfFire = IntAtOffset(ref offset);
			fighterReinforce[i].BulletReloadTime = IntAtOffset(ref offset);
			fighterReinforce[i].BulletRange = IntAtOffset(ref offset);
			fighterReinforce[i].BulletCost = IntAtOffset(ref offset);
			fighterReinforce[i].FireModel = IntAtOffset(ref offset);
			fighterReinforce[i].FireLoad = IntAtOffset(ref offset);
			fighterReinforce[i].FireAccuracy = IntAtOffset(ref offset);
			fighterReinforce[i].FireDPower = IntAtOffset(ref offset);
			fighterReinforce[i].FireRateOfFire = IntAtOffset(ref offset);
			fighterReinforce[i].FireReloadTime = IntAtOffset(ref offset);
			fighterReinforce[i].FireRange = IntAtOffset(ref offset);
			fighterReinforce[i].FireCost = IntAtOffset(ref offset);
			fighterReinforce[i].BomModel = IntAtOffset(ref offset);
			fighterReinforce[i].BombLoad = IntAtOffset(ref offset);
			fighterReinforce[i].BombAccuracy = IntAtOffset(ref offset);
			fighterReinforce[i].BombDPower = IntAtOffset(ref offset);
			fighterReinforce[i].BombDRadius = IntAtOffset(ref offset);
			// The 4-byte value in thousandths is divided by 1000, so 2500 becomes 2.5f. Unlike the
			// 2-byte fields in Fighter, the range is not limited to about 32 seconds.
			fighterReinforce[i].BombCoolTime = IntAtOffset(ref offset)/1000.0f;
			fighterReinforce[i].BombRange = IntAtOffset(ref offset);
			fighterReinforce[i].BombCost = IntAtOffset(ref offset);
			fighterReinforce[i].RocketModel = IntAtOffset(ref offset);
			fighterReinforce[i].RocketLoad = IntAtOffset(ref offset);
			fighterReinforce[i].RocketAccuracy = IntAtOffset(ref offset);
			fighterReinforce[i].RocketDPower = IntAtOffset(ref offset);
			fighterReinforce[i].RocketDRadius = IntAtOffset(ref offset);
			fighterReinforce[i].RocketCoolTime = IntAtOffset(ref offset)/1000.0f;
			fighterReinforce[i].RocketRange = IntAtOffset(ref offset);
			fighterReinforce[i].RocketCost = IntAtOffset(ref offset);
			fighterReinforce[i].FlechetteLoad = IntAtOffset(ref offset);
			fighterReinforce[i].FlechAccuracy = IntAtOffset(ref offset);
			fighterReinforce[i].FlechDPower = IntAtOffset(ref offset);
			fighterReinforce[i].FlechDRadius = IntAtOffset(ref offset);
			fighterReinforce[i].FlechRange = IntAtOffset(ref offset);
			fighterReinforce[i].FlechCoolTime = IntAtOffset(ref offset)/1000.0f;
			fighterReinforce[i].FlechCost = IntAtOffset(ref offset);
            if (Debug.isDebugBuild) Debug.Log(fighterReinforce[i].ItemID);
        }
        currentByteArr = null;
        text = null;
    }
	#endregion
	#region npc
	//npc 테이블 전역
    public static NPC[] npc;
	//npc 테이블 클래스
    public class NPC {
        /// <summary>
        /// Weapon1 and Weapon2 differ in width: Weapon1 is read from 2 bytes and Weapon2 from 4.
        /// Every cool time and SplashTime is a 4-byte value in thousandths.
        /// </summary>
        public int Index;
        public string UnitName;
        public short Class;
        public short Group;
        public short Location;
        public int HP;
        public int MoveSpeed;
        public short Weapon1;
        public int Weapon2;
        public int W1Accuracy;
        public int W1DPower;
        public int W1DRadius;
        public int W1RateOfFire;
        public float W1CoolTime;
        public int W1Range;
        public int W2Accuracy;
        public int W2DPower;
        public int W2DRadius;
        public int W2RateOfFire;
        public float W2CoolTime;
        public int W2Range;
        public int DScore;
        public short DieEffect;
        public short DieSound;
        public short AfterEffect;
        public int SplashDamage;
        public int SplashRadius;
        public float SplashTime;
    }
    /// <summary>
    /// This loader follows the common layout. Its record holds one string, UnitName, which appears
    /// right after Index, so the widths of the fields after it depend on that string's length.
    /// </summary>
    public static void LoadNPC( TextAsset text ) {
        if (npc != null)
        {
            if (Debug.isDebugBuild) Debug.Log("TableMgr : npc is already loaded");
            return;
        }
        if (text) {
            if (Debug.isDebugBuild) Debug.Log(text.name);
        } else { 
            Debug.Log("npc Loading Error!!");
            return;
        }
        currentByteArr = Decrypt(text.bytes, KeyData());
        int offset = 0;
        short count = ByteToInt16(offset);
        offset += 2;
        npc = new NPC[count];
        for (int i = 0; i < count; i++)
        {
			ShortAtOffset(ref offset);npc[i] = new NPC();
			npc[i].Index = IntAtOffset(ref offset);
			npc[i].UnitName = StringAtOffset(ref offset);
			npc[i].Class = ShortAtOffset(ref offset);
			npc[i].Group = ShortAtOffset(ref offset);
			npc[i].Location = ShortAtOffset(ref offset);
			npc[i].HP = IntAtOffset(ref offset);
			npc[i].MoveSpeed = IntAtOffset(ref offset);
			npc[i].Weapon1 = ShortAtOffset(ref offset);
			// Weapon2 consumes 4 bytes, while Weapon1 just above consumes 2. The widths must match
			// the table file, not the field types.
			npc[i].Weapon2 = IntAtOffset(ref offset);
			npc[i].W1Accuracy = IntAtOffset(ref offset);
			npc[i].W1DPower = IntAtOffset(ref offset);
			npc[i].W1DRadius = IntAtOffset(ref offset);
			npc[i].W1RateOfFire = IntAtOffset(ref offset);
			// Stored thousandths are converted to seconds here. For example, 750 becomes 0.75f.
			npc[i].W1CoolTime = IntAtOffset(ref offset)/1000.0f;
			npc[i].W1Range = IntAtOffset(ref offset);
			npc[i].W2Accuracy = IntAtOffset(ref offset);
			npc[i].W2DPower = IntAtOffset(ref offset);
			npc[i].W2DRadius = IntAtOffset(ref offset);
			npc[i].W2RateOfFire = IntAtOffset(ref offset);
			npc[i].W2CoolTime = IntAtOffset(ref offset)/1000.0f;
			npc[i].W2Range = IntAtOffset(ref offset);
			npc[i].DScore = IntAtOffset(ref offset);
			npc[i].DieEffect = ShortAtOffset(ref offset);
			npc[i].DieSound = ShortAtOffset(ref offset);
			npc[i].AfterEffect = ShortAtOffset(ref offset);
			npc[i].SplashDamage = IntAtOffset(ref offset);
			npc[i].SplashRadius = IntAtOffset(ref offset);
			// SplashTime uses the same thousandths conversion. The debug log line joins the unit
			// name and this value with no separator.
			npc[i].SplashTime = IntAtOffset(ref offset)/1000.0f;
            if (Debug.isDebugBuild) Debug.Log(npc[i].UnitName+npc[i].SplashTime);
        }
        currentByteArr = null;
        text = null;
    }
	#endregion
	#region npc_weapon
	//npcWeapon 테이블 전역
    public static NPC_Weapon[] npcWeapon;
	//npcWeapon 테이블 클래스
    public class NPC_Weapon {
        /// <summary>
        /// Every field after Index is a 2-byte value. With the discarded leading value, each record
        /// is 2 + 4 + 5*2 = 16 bytes.
        /// </summary>
        public int Index;
        public short AttackDirection;
        public short FireEffectLink;
        public short BulletEffect;
        public short FireSound;
        public short BulletSound;
    }
    /// <summary>
    /// This loader follows the common layout with fixed-size records: a discarded 2-byte value, a
    /// 4-byte Index and five 2-byte fields.
    /// </summary>
    public static void LoadNPCWeapon( TextAsset text ) {
        if (npcWeapon != null)
        {
            if (Debug.isDebugBuild) Debug.Log("TableMgr : NPC_Weapon is already loaded");
            return;
        }
        if (text) {
            if (Debug.isDebugBuild) Debug.Log(text.name);
        } else { 
            Debug.Log("npc Loading Error!!");
            return;
        }
        currentByteArr = Decrypt(text.bytes, KeyData());
        int offset = 0;
        short count = ByteToInt16(offset);
        offset += 2;
        npcWeapon = new NPC_Weapon[count];
        for (int i = 0; i < count; i++)
        {
			ShortAtOffset(ref offset);npcWeapon[i] = new NPC_Weapon();
			npcWeapon[i].Index = IntAtOffset(ref offset);
			npcWeapon[i].AttackDirection = ShortAtOffset(ref offset);
			npcWeapon[i].FireEffectLink = ShortAtOffset(ref offset);
			npcWeapon[i].BulletEffect = ShortAtOffset(ref offset);
			npcWeapon[i].FireSound = ShortAtOffset(ref offset);
			npcWeapon[i].BulletSound = ShortAtOffset(ref offset);
            if (Debug.isDebugBuild) Debug.Log(npcWeapon[i].Index);
        }
        currentByteArr = null;
        text = null;
    }
	#endregion
	#region episode
	//episode 테이블 전역
    public static Episode[] episode;
	//episode 테이블 클래스
    public class Episode {
        /// <summary>
        /// The fifteen title columns are stored in the same order as the Language enum, from Korean
        /// to Hindi. The column named Taiwanese sits in the slot of Language.Indonesian.
        /// </summary>
        public int Index;
        public short EpiGroup;
        public short EpiSodeNo;
        public short PreEpisode;
        public int AccessFee_Gold;
        public int AccessFee_M;
        public int AccessFee_Ad;
        public string EpiTitle_Korean;
        public string EpiTitle_English;
        public string EpiTitle_Spanish;
        public string EpiTitle_Portuguese;
        public string EpiTitle_Russian;
        public string EpiTitle_French;
        public string EpiTitle_German;
        public string EpiTitle_Italian;
        public string EpiTitle_Turkish;
        public string EpiTitle_Taiwanese;
        public string EpiTitle_Japanese;
        public string EpiTitle_Temp;
        public string EpiTitle_Chinese;
        public string EpiTitle_Vietnamese;
        public string EpiTitle_Hindi;
    }
    /// <summary>
    /// This loader follows the common layout. After three 2-byte fields and three 4-byte fees, each
    /// record holds fifteen length-prefixed title strings.
    /// </summary>
    public static void LoadEpisode( TextAsset text ) {
        if (episode != null)
        {
            if (Debug.isDebugBuild) Debug.Log("TableMgr : Episode is already loaded");
            return;
        }
        if (text) {
            if (Debug.isDebugBuild) Debug.Log(text.name);
        } else { 
            Debug.Log("Episode Loading Error!!");
            return;
        }
        currentByteArr = Decrypt(text.bytes, KeyData());
        int offset = 0;
        short count = ByteToInt16(offset);
        offset += 2;
        episode = new Episode[count];
        for (int i = 0; i < count; i++)
        {
			ShortAtOffset(ref offset);episode[i] = new Episode();
			episode[i].Index = IntAtOffset(ref offset);
			episode[i].EpiGroup = ShortAtOffset(ref offset);
			episode[i].EpiSodeNo = ShortAtOffset(ref offset);
			episode[i].PreEpisode = ShortAtOffset(ref offset);
			episode[i].AccessFee_Gold = IntAtOffset(ref offset);
			episode[i].AccessFee_M = IntAtOffset(ref offset);
			episode[i].AccessFee_Ad = IntAtOffset(ref offset);
			// The title strings are read in column order. Inserting a language column in the data
			// would require adding a read at the same position here.
			episode[i].EpiTitle_Korean = StringAtOffset(ref offset);
			episode[i].EpiTitle_English = StringAtOffset(ref offset);
			episode[i].EpiTitle_Spanish = StringAtOffset(ref offset);
			episode[i].EpiTitle_Portuguese = StringAtOffset(ref offset);
			episode[i].EpiTitle_Russian = StringAtOffset(ref offset);
			episode[i].EpiTitle_French = StringAtOffset(ref offset);
			episode[i].EpiTitle_German = StringAtOffset(ref offset);
			episode[i].EpiTitle_Italian = StringAtOffset(ref offset);
			episode[i].EpiTitle_Turkish = StringAtOffset(ref offset);
			episode[i].EpiTitle_Taiwanese = StringAtOffset(ref offset);
			episode[i].EpiTitle_Japanese = StringAtOffset(ref offset);
			episode[i].EpiTitle_Temp = StringAtOffset(ref offset);
			episode[i].EpiTitle_Chinese = StringAtOffset(ref offset);
			episode[i].EpiTitle_Vietnamese = StringAtOffset(ref offset);
			episode[i].EpiTitle_Hindi = StringAtOffset(ref offset);
            if (Debug.isDebugBuild) Debug.Log("++++ 힌디어: " + episode[i].EpiTitle_Hindi);
        }
        currentByteArr = null;
        text = null;
    }
    /// <summary>
    /// The getter returns the episode title in the current language and loads the table on first
    /// use. idx is not range checked, so an index outside the table throws
    /// IndexOutOfRangeException.
    /// </summary>
    public static string EpisodeGetText(int idx) {
        // If the asset cannot be loaded, LoadEpisode returns early and episode stays null. The
        // indexing below then throws NullReferenceException.
        if (episode == null)
            LoadEpisode(Resources.Load(PATH_EPISODE) as TextAsset);
        switch (language) {
            case Language.Korean:   return episode[idx].EpiTitle_Korean;
            case Language.English:   return episode[idx].EpiTitle_English;
            case Language.Spanish:   return episode[idx].EpiTitle_Spanish;
            case Language.Portuguese:   return episode[idx].EpiTitle_Portuguese;
            case Language.Russian:   return episode[idx].EpiTitle_Russian;
            case Language.French:   return episode[idx].EpiTitle_French;
            case Language.German:   return episode[idx].EpiTitle_German;
            case Language.Italian:   return episode[idx].EpiTitle_Italian;
            case Language.Turkish:   return episode[idx].EpiTitle_Turkish;
            // Language.Indonesian reads the EpiTitle_Taiwanese field. The same pairing appears in
            // every getter in this class.
            case Language.Indonesian:   return episode[idx].EpiTitle_Taiwanese;
            case Language.Japanese:   return episode[idx].EpiTitle_Japanese;
            case Language.Temp:   return episode[idx].EpiTitle_Temp;
            case Language.Chinese:   return episode[idx].EpiTitle_Chinese;
            case Language.Vietnamese:   return episode[idx].EpiTitle_Vietnamese;
            case Language.Hindi:   return episode[idx].EpiTitle_Hindi;
            // Count and any value outside the enum return an empty string rather than a fallback
            // language.
            default: return string.Empty;
        }
    }
	#endregion
	#region mission
    //mission 테이블 전역
    public static Mission[] mission;
	//mission 테이블 클래스
    public class Mission {
        /// <summary>
        /// Several target and drop columns are kept as raw strings, for example Kill_TgGroup1 and
        /// DropItem_ItemIndex. No splitting happens during loading; this table stores them exactly
        /// as read.
        /// </summary>
        public int Index;
        public short EpisodeNo;
        public short MissionNo;
        public string NextMission;
        public short DifficultyLevel;
        public int AccessFee_M;
        public int ClearRewardG1;
        public int ClearRewardM1;
        public int ClearRewardStar1;
        public int FailPenaltyStar1;
        public int LimitedTime;
        public short Move_OnOff;
        public int Move_TotalPoint;
        public int Move_SucCondition;
        public short Kill_OnOff;
        public string Kill_TgGroup1;
        public string Kill_TgGroup1HP;
        public int Kill_TotalTarget1;
        public int Kill_SucCondition1;
        public string Kill_TgGroup2;
        public string Kill_TgGroup2HP;
        public int Kill_TotalTarget2;
        public int Kill_SucCondition2;
        public string Kill_TgGroup3;
        public string Kill_TgGroup3HP;
        public int Kill_TotalTarget3;
        public int Kill_SucCondition3;
        public short Score_OnOff;
        public int Score_SucCondition;
        public short Protect_OnOff;
        public string Protect_TgGroup1;
        public string Protect_TgGroup1HP;
        public int Protect_TotalTarget1;
        public int Protect_SucCondition1;
        public string Protect_TgGroup2;
        public string Protect_TgGroup2HP;
        public int Protect_TotalTarget2;
        public int Protect_SucCondition2;
        public string Protect_TgGroup3;
        public string Protect_TgGroup3HP;
        public int Protect_TotalTarget3;
        public int Protect_SucCondition3;
        public int Mission_Text;
        public int Mission_Spot;
        public int Mission_Terrain;
        public string Mission_MiniTerrain;
        public string DropItem_ItemIndex;
        public string DropItem_Count;
        public string DropItem_NPC;
        public short Mission_skybox;
    }
    /// <summary>
    /// This loader follows the common layout. Each record mixes 2-byte flags, 4-byte values and
    /// thirteen length-prefixed strings, so record sizes vary.
    /// </summary>
    public static void LoadMission( TextAsset text ) {
        if (mission != null)
        {
            if (Debug.isDebugBuild) Debug.Log("TableMgr : Mission is already loaded");
            return;
        }
        if (text) {
            if (Debug.isDebugBuild) Debug.Log(text.name);
        } else { 
            Debug.Log("Mission Loading Error!!");
            return;
        }
        currentByteArr = Decrypt(text.bytes, KeyData());
        int offset = 0;
        short count = ByteToInt16(offset);
        offset += 2;
        mission = new Mission[count];
        for (int i = 0; i < count; i++)
        {
			ShortAtOffset(ref offset);mission[i] = new Mission();
			mission[i].Index = IntAtOffset(ref offset);
			mission[i].EpisodeNo = ShortAtOffset(ref offset);
			mission[i].MissionNo = ShortAtOffset(ref offset);
			mission[i].NextMission = StringAtOffset(ref offset);
			mission[i].DifficultyLevel = ShortAtOffset(ref offset);
			mission[i].AccessFee_M = IntAtOffset(ref offset);
			mission[i].ClearRewardG1 = IntAtOffset(ref offset);
			mission[i].ClearRewardM1 = IntAtOffset(ref offset);
			mission[i].ClearRewardStar1 = IntAtOffset(ref offset);
			mission[i].FailPenaltyStar1 = IntAtOffset(ref offset);
			mission[i].LimitedTime = IntAtOffset(ref offset);
			mission[i].Move_OnOff = ShortAtOffset(ref offset);
			mission[i].Move_TotalPoint = IntAtOffset(ref offset);
			mission[i].Move_SucCondition = IntAtOffset(ref offset);
			mission[i].Kill_OnOff = ShortAtOffset(ref offset);
			mission[i].Kill_TgGroup1 = StringAtOffset(ref offset);
			mission[i].Kill_TgGroup1HP = StringAtOffset(ref offset);
			mission[i].Kill_TotalTarget1 = IntAtOffset(ref offset);
			mission[i].Kill_SucCondition1 = IntAtOffset(ref offset);
			mission[i].Kill_TgGroup2 = StringAtOffset(ref offset);
			mission[i].Kill_TgGroup2HP = StringAtOffset(ref offset);
			mission[i].Kill_TotalTarget2 = IntAtOffset(ref offset);
			mission[i].Kill_SucCondition2 = IntAtOffset(ref offset);
			mission[i].Kill_TgGroup3 = StringAtOffset(ref offset);
			mission[i].Kill_TgGroup3HP = StringAtOffset(ref offset);
			mission[i].Kill_TotalTarget3 = IntAtOffset(ref offset);
			mission[i].Kill_SucCondition3 = IntAtOffset(ref offset);
			mission[i].Score_OnOff = ShortAtOffset(ref offset);
			mission[i].Score_SucCondition = IntAtOffset(ref offset);
			mission[i].Protect_OnOff = ShortAtOffset(ref offset);
			mission[i].Protect_TgGroup1 = StringAtOffset(ref offset);
			mission[i].Protect_TgGroup1HP = StringAtOffset(ref offset);
			mission[i].Protect_TotalTarget1 = IntAtOffset(ref offset);
			mission[i].Protect_SucCondition1 = IntAtOffset(ref offset);
			mission[i].Protect_TgGroup2 = StringAtOffset(ref offset);
			mission[i].Protect_TgGroup2HP = StringAtOffset(ref offset);
			mission[i].Protect_TotalTarget2 = IntAtOffset(ref offset);
			mission[i].Protect_SucCondition2 = IntAtOffset(ref offset);
			mission[i].Protect_TgGroup3 = StringAtOffset(ref offset);
			mission[i].Protect_TgGroup3HP = StringAtOffset(ref offset);
			mission[i].Protect_TotalTarget3 = IntAtOffset(ref offset);
			mission[i].Protect_SucCondition3 = IntAtOffset(ref offset);
			mission[i].Mission_Text = IntAtOffset(ref offset);
			mission[i].Mission_Spot = IntAtOffset(ref offset);
			mission[i].Mission_Terrain = IntAtOffset(ref offset);
			mission[i].Mission_MiniTerrain = StringAtOffset(ref offset);
			mission[i].DropItem_ItemIndex = StringAtOffset(ref offset);
			mission[i].DropItem_Count = StringAtOffset(ref offset);
			mission[i].DropItem_NPC = StringAtOffset(ref offset);
			mission[i].Mission_skybox = ShortAtOffset(ref offset);
            if (Debug.isDebugBuild) Debug.Log(mission[i].Index+" "+mission[i].DropItem_ItemIndex);
        }
        currentByteArr = null;
        text = null;
    }
	#endregion
	#region mission_text
    //mission_text 테이블 전역
    public static Mission_Text[] mission_text;
	//mission_text 테이블 클래스
    public class Mission_Text {
        /// <summary>
        /// Each record holds nine strings per language (order, title, story, description and five
        /// clear texts), grouped by language in enum order. With fifteen languages that makes 135
        /// strings per record.
        /// </summary>
        public int Index;
        public string MissOrder_Korean;
        public string MissTitle_Korean;
        public string MissStory_Korean;
        public string MissDesc_Korean;
        public string MissClear1_Korean;
        public string MissClear2_Korean;
        public string MissClear3_Korean;
        public string MissClear4_Korean;
        public string MissClear5_Korean;
        public string MissOrder_English;
        public string MissTitle_English;
        public string MissStory_English;
        public string MissDesc_English;
        public string MissClear1_English;
        public string MissClear2_English;
        public string MissClear3_English;
        public string MissClear4_English;
        public string MissClear5_English;
        public string MissOrder_Spanish;
        public string MissTitle_Spanish;
        public string MissStory_Spanish;
        public string MissDesc_Spanish;
        public string MissClear1_Spanish;
        public string MissClear2_Spanish;
        public string MissClear3_Spanish;
        public string MissClear4_Spanish;
        public string MissClear5_Spanish;
        public string MissOrder_Portuguese;
        public string MissTitle_Portuguese;
        public string MissStory_Portuguese;
        public string MissDesc_Portuguese;
        public string MissClear1_Portuguese;
        public string MissClear2_Portuguese;
        public string MissClear3_Portuguese;
        public string MissClear4_Portuguese;
        public string MissClear5_Portuguese;
        public string MissOrder_Russian;
        public string MissTitle_Russian;
        public string MissStory_Russian;
        public string MissDesc_Russian;
        public string MissClear1_Russian;
        public string MissClear2_Russian;
        public string MissClear3_Russian;
        public string MissClear4_Russian;
        public string MissClear5_Russian;
        public string MissOrder_French;
        public string MissTitle_French;
        public string MissStory_French;
        public string MissDesc_French;
        public string MissClear1_French;
        public string MissClear2_French;
        public string MissClear3_French;
        public string MissClear4_French;
        public string MissClear5_French;
        public string MissOrder_German;
        public string MissTitle_German;
        public string MissStory_German;
        public string MissDesc_German;
        public string MissClear1_German;
        public string MissClear2_German;
        public string MissClear3_German;
        public string MissClear4_German;
        public string MissClear5_German;
        public string MissOrder_Italian;
        public string MissTitle_Italian;
        public string MissStory_Italian;
        public string MissDesc_Italian;
        public string MissClear1_Italian;
        public string MissClear2_Italian;
        public string MissClear3_Italian;
        public string MissClear4_Italian;
        public string MissClear5_Italian;
        public string MissOrder_Turkish;
        public string MissTitle_Turkish;
        public string MissStory_Turkish;
        public string MissDesc_Turkish;
        public string MissClear1_Turkish;
        public string MissClear2_Turkish;
        public string MissClear3_Turkish;
        public string MissClear4_Turkish;
        public string MissClear5_Turkish;
        public string MissOrder_Taiwanese;
        public string MissTitle_Taiwanese;
        public string MissStory_Taiwanese;
        public string MissDesc_Taiwanese;
        public string MissClear1_Taiwanese;
        public string MissClear2_Taiwanese;
        public string MissClear3_Taiwanese;
        public string MissClear4_Taiwanese;
        public string MissClear5_Taiwanese;
        public string MissOrder_Japanese;
        public string MissTitle_Japanese;
        public string MissStory_Japanese;
        public string MissDesc_Japanese;
        public string MissClear1_Japanese;
        public string MissClear2_Japanese;
        public string MissClear3_Japanese;
        public string MissClear4_Japanese;
        public string MissClear5_Japanese;
        public string MissOrder_Temp;
        public string MissTitle_Temp;
        public string MissStory_Temp;
        public string MissDesc_Temp;
        public string MissClear1_Temp;
        public string MissClear2_Temp;
        public string MissClear3_Temp;
        public string MissClear4_Temp;
        public string MissClear5_Temp;
        public string MissOrder_Chinese;
        public string MissTitle_Chinese;
        public string MissStory_Chinese;
        public string MissDesc_Chinese;
        public string MissClear1_Chinese;
        public string MissClear2_Chinese;
        public string MissClear3_Chinese;
        public string MissClear4_Chinese;
        public string MissClear5_Chinese;
        public string MissOrder_Vietnamese;
        public string MissTitle_Vietnamese;
        public string MissStory_Vietnamese;
        public string MissDesc_Vietnamese;
        public string MissClear1_Vietnamese;
        public string MissClear2_Vietnamese;
        public string MissClear3_Vietnamese;
        public string MissClear4_Vietnamese;
        public string MissClear5_Vietnamese;
        public string MissOrder_Hindi;
        public string MissTitle_Hindi;
        public string MissStory_Hindi;
        public string MissDesc_Hindi;
        public string MissClear1_Hindi;
        public string MissClear2_Hindi;
        public string MissClear3_Hindi;
        public string MissClear4_Hindi;
        public string MissClear5_Hindi;
    }
    /// <summary>
    /// This loader follows the common layout. After Index, every record holds 135 length-prefixed
    /// strings, read in the same language-grouped order as the class fields.
    /// </summary>
    public static void LoadMissionText( TextAsset text ) {
        if (mission_text != null)
        {
            if (Debug.isDebugBuild) Debug.Log("TableMgr : Mission_Text is already loaded");
            return;
        }
        if (text) {
            if (Debug.isDebugBuild) Debug.Log(text.name);
        } else { 
            Debug.Log("Mission_Text Loading Error!!");
            return;
        }
        currentByteArr = Decrypt(text.bytes, KeyData());
        int offset = 0;
        short count = ByteToInt16(offset);
        offset += 2;
        mission_text = new Mission_Text[count];
        for (int i = 0; i < count; i++)
        {
			ShortAtOffset(ref offset);mission_text[i] = new Mission_Text();
			mission_text[i].Index = IntAtOffset(ref offset);
			mission_text[i].MissOrder_Korean = StringAtOffset(ref offset);
			mission_text[i].MissTitle_Korean = StringAtOffset(ref offset);
			mission_text[i].MissStory_Korean = StringAtOffset(ref offset);
			mission_text[i].MissDesc_Korean = StringAtOffset(ref offset);
			mission_text[i].MissClear1_Korean = StringAtOffset(ref offset);
			mission_text[i].MissClear2_Korean = StringAtOffset(ref offset);
			mission_text[i].MissClear3_Korean = StringAtOffset(ref offset);
			mission_text[i].MissClear4_Korean = StringAtOffset(ref offset);
			mission_text[i].MissClear5_Korean = StringAtOffset(ref offset);
			mission_text[i].MissOrder_English = StringAtOffset(ref offset);
			mission_text[i].MissTitle_English = StringAtOffset(ref offset);
			mission_text[i].MissStory_English = StringAtOffset(ref offset);
			mission_text[i].MissDesc_English = StringAtOffset(ref offset);
			mission_text[i].MissClear1_English = StringAtOffset(ref offset);
			mission_text[i].MissClear2_English = StringAtOffset(ref offset);
			mission_text[i].MissClear3_English = StringAtOffset(ref offset);
			mission_text[i].MissClear4_English = StringAtOffset(ref offset);
			mission_text[i].MissClear5_English = StringAtOffset(ref offset);
			mission_text[i].MissOrder_Spanish = StringAtOffset(ref offset);
			mission_text[i].MissTitle_Spanish = StringAtOffset(ref offset);
			mission_text[i].MissStory_Spanish = StringAtOffset(ref offset);
			mission_text[i].MissDesc_Spanish = StringAtOffset(ref offset);
			mission_text[i].MissClear1_Spanish = StringAtOffset(ref offset);
			mission_text[i].MissClear2_Spanish = StringAtOffset(ref offset);
			mission_text[i].MissClear3_Spanish = StringAtOffset(ref offset);
			mission_text[i].MissClear4_Spanish = StringAtOffset(ref offset);
			mission_text[i].MissClear5_Spanish = StringAtOffset(ref offset);
			mission_text[i].MissOrder_Portuguese = StringAtOffset(ref offset);
			mission_text[i].MissTitle_Portuguese = StringAtOffset(ref offset);
			mission_text[i].MissStory_Portuguese = StringAtOffset(ref offset);
			mission_text[i].MissDesc_Portuguese = StringAtOffset(ref offset);
			mission_text[i].MissClear1_Portuguese = StringAtOffset(ref offset);
			mission_text[i].MissClear2_Portuguese = StringAtOffset(ref offset);
			mission_text[i].MissClear3_Portuguese = StringAtOffset(ref offset);
			mission_text[i].MissClear4_Portuguese = StringAtOffset(ref offset);
			mission_text[i].MissClear5_Portuguese = StringAtOffset(ref offset);
			mission_text[i].MissOrder_Russian = StringAtOffset(ref offset);
			mission_text[i].MissTitle_Russian = StringAtOffset(ref offset);
			mission_text[i].MissStory_Russian = StringAtOffset(ref offset);
			mission_text[i].MissDesc_Russian = StringAtOffset(ref offset);
			mission_text[i].MissClear1_Russian = StringAtOffset(ref offset);
			mission_text[i].MissClear2_Russian = StringAtOffset(ref offset);
			mission_text[i].MissClear3_Russian = StringAtOffset(ref offset);
			mission_text[i].MissClear4_Russian = StringAtOffset(ref offset);
			mission_text[i].MissClear5_Russian = StringAtOffset(ref offset);
			mission_text[i].MissOrder_French = StringAtOffset(ref offset);
			mission_text[i].MissTitle_French = StringAtOffset(ref offset);
			mission_text[i].MissStory_French = StringAtOffset(ref offset);
			mission_text[i].MissDesc_French = StringAtOffset(ref offset);
			mission_text[i].MissClear1_French = StringAtOffset(ref offset);
			mission_text[i].MissClear2_French = StringAtOffset(ref offset);
			mission_text[i].MissClear3_French = StringAtOffset(ref offset);
			mission_text[i].MissClear4_French = StringAtOffset(ref offset);
			mission_text[i].MissClear5_French = StringAtOffset(ref offset);
			mission_text[i].MissOrder_German = StringAtOffset(ref offset);
			mission_text[i].MissTitle_German = StringAtOffset(ref offset);
			mission_text[i].MissStory_German = StringAtOffset(ref offset);
			mission_text[i].MissDesc_German = StringAtOffset(ref offset);
			mission_text[i].MissClear1_German = StringAtOffset(ref offset);
			mission_text[i].MissClear2_German = StringAtOffset(ref offset);
			mission_text[i].MissClear3_German = StringAtOffset(ref offset);
			mission_text[i].MissClear4_German = StringAtOffset(ref offset);
			mission_text[i].MissClear5_German = StringAtOffset(ref offset);
			mission_text[i].MissOrder_Italian = StringAtOffset(ref offset);
			mission_text[i].MissTitle_Italian = StringAtOffset(ref offset);
			mission_text[i].MissStory_Italian = StringAtOffset(ref offset);
			mission_text[i].MissDesc_Italian = StringAtOffset(ref offset);
			mission_text[i].MissClear1_Italian = StringAtOffset(ref offset);
			mission_text[i].MissClear2_Italian = StringAtOffset(ref offset);
			mission_text[i].MissClear3_Italian = StringAtOffset(ref offset);
			mission_text[i].MissClear4_Italian = StringAtOffset(ref offset);
			mission_text[i].MissClear5_Italian = StringAtOffset(ref offset);
			mission_text[i].MissOrder_Turkish = StringAtOffset(ref offset);
			mission_text[i].MissTitle_Turkish = StringAtOffset(ref offset);
			mission_text[i].MissStory_Turkish = StringAtOffset(ref offset);
			mission_text[i].MissDesc_Turkish = StringAtOffset(ref offset);
			mission_text[i].MissClear1_Turkish = StringAtOffset(ref offset);
			mission_text[i].MissClear2_Turkish = StringAtOffset(ref offset);
			mission_text[i].MissClear3_Turkish = StringAtOffset(ref offset);
			mission_text[i].MissClear4_Turkish = StringAtOffset(ref offset);
			mission_text[i].MissClear5_Turkish = StringAtOffset(ref offset);
			mission_text[i].MissOrder_Taiwanese = StringAtOffset(ref offset);
			mission_text[i].MissTitle_Taiwanese = StringAtOffset(ref offset);
			mission_text[i].MissStory_Taiwanese = StringAtOffset(ref offset);
			mission_text[i].MissDesc_Taiwanese = StringAtOffset(ref offset);
			mission_text[i].MissClear1_Taiwanese = StringAtOffset(ref offset);
			mission_text[i].MissClear2_Taiwanese = StringAtOffset(ref offset);
			mission_text[i].MissClear3_Taiwanese = StringAtOffset(ref offset);
			mission_text[i].MissClear4_Taiwanese = StringAtOffset(ref offset);
			mission_text[i].MissClear5_Taiwanese = StringAtOffset(ref offset);
			mission_text[i].MissOrder_Japanese = StringAtOffset(ref offset);
			mission_text[i].MissTitle_Japanese = StringAtOffset(ref offset);
			mission_text[i].MissStory_Japanese = StringAtOffset(ref offset);
			mission_text[i].MissDesc_Japanese = StringAtOffset(ref offset);
			mission_text[i].MissClear1_Japanese = StringAtOffset(ref offset);
			mission_text[i].MissClear2_Japanese = StringAtOffset(ref offset);
			mission_text[i].MissClear3_Japanese = StringAtOffset(ref offset);
			mission_text[i].MissClear4_Japanese = StringAtOffset(ref offset);
			mission_text[i].MissClear5_Japanese = StringAtOffset(ref offset);
			mission_text[i].MissOrder_Temp = StringAtOffset(ref offset);
			mission_text[i].MissTitle_Temp = StringAtOffset(ref offset);
			mission_text[i].MissStory_Temp = StringAtOffset(ref offset);
			mission_text[i].MissDesc_Temp = StringAtOffset(ref offset);
			mission_text[i].MissClear1_Temp = StringAtOffset(ref offset);
			mission_text[i].MissClear2_Temp = StringAtOffset(ref offset);
			mission_text[i].MissClear3_Temp = StringAtOffset(ref offset);
			mission_text[i].MissClear4_Temp = StringAtOffset(ref offset);
			mission_text[i].MissClear5_Temp = StringAtOffset(ref offset);
			mission_text[i].MissOrder_Chinese = StringAtOffset(ref offset);
			mission_text[i].MissTitle_Chinese = StringAtOffset(ref offset);
			mission_text[i].MissStory_Chinese = StringAtOffset(ref offset);
			mission_text[i].MissDesc_Chinese = StringAtOffset(ref offset);
			mission_text[i].MissClear1_Chinese = StringAtOffset(ref offset);
			mission_text[i].MissClear2_Chinese = StringAtOffset(ref offset);
			mission_text[i].MissClear3_Chinese = StringAtOffset(ref offset);
			mission_text[i].MissClear4_Chinese = StringAtOffset(ref offset);
			mission_text[i].MissClear5_Chinese = StringAtOffset(ref offset);
			mission_text[i].MissOrder_Vietnamese = StringAtOffset(ref offset);
			mission_text[i].MissTitle_Vietnamese = StringAtOffset(ref offset);
			mission_text[i].MissStory_Vietnamese = StringAtOffset(ref offset);
			mission_text[i].MissDesc_Vietnamese = StringAtOffset(ref offset);
			mission_text[i].MissClear1_Vietnamese = StringAtOffset(ref offset);
			mission_text[i].MissClear2_Vietnamese = StringAtOffset(ref offset);
			mission_text[i].MissClear3_Vietnamese = StringAtOffset(ref offset);
			mission_text[i].MissClear4_Vietnamese = StringAtOffset(ref offset);
			mission_text[i].MissClear5_Vietnamese = StringAtOffset(ref offset);
			mission_text[i].MissOrder_Hindi = StringAtOffset(ref offset);
			mission_text[i].MissTitle_Hindi = StringAtOffset(ref offset);
			mission_text[i].MissStory_Hindi = StringAtOffset(ref offset);
			mission_text[i].MissDesc_Hindi = StringAtOffset(ref offset);
			mission_text[i].MissClear1_Hindi = StringAtOffset(ref offset);
			mission_text[i].MissClear2_Hindi = StringAtOffset(ref offset);
			mission_text[i].MissClear3_Hindi = StringAtOffset(ref offset);
			mission_text[i].MissClear4_Hindi = StringAtOffset(ref offset);
			mission_text[i].MissClear5_Hindi = StringAtOffset(ref offset);
            if (Debug.isDebugBuild) Debug.Log("++++ 힌디어 : " + mission_text[i].MissOrder_Hindi);
        }
        currentByteArr = null;
        text = null;
    }
    /// <summary>
    /// The getter returns the order text for the current language and loads the table on first use.
    /// An index outside the table, or a language without a case, gives an empty string instead of
    /// an exception.
    /// </summary>
    public static string MissionText_MissOrder(int idx) {
        if (mission_text == null)
            LoadMissionText(Resources.Load(PATH_MISSION_TEXT) as TextAsset);
        // The bounds test accepts 0 up to Length - 1. For example, with 40 rows, idx 40 and idx -1
        // both skip the switch.
        if ( -1 < idx && idx < mission_text.Length)
        {
            switch (language) {
                case Language.Korean:   return mission_text[idx].MissOrder_Korean;
                case Language.English:   return mission_text[idx].MissOrder_English;
                case Language.Spanish:   return mission_text[idx].MissOrder_Spanish;
                case Language.Portuguese:   return mission_text[idx].MissOrder_Portuguese;
                case Language.Russian:   return mission_text[idx].MissOrder_Russian;
                case Language.French:   return mission_text[idx].MissOrder_French;
                case Language.German:   return mission_text[idx].MissOrder_German;
                case Language.Italian:   return mission_text[idx].MissOrder_Italian;
                case Language.Turkish:   return mission_text[idx].MissOrder_Turkish;
                case Language.Indonesian:   return mission_text[idx].MissOrder_Taiwanese;
                case Language.Japanese:   return mission_text[idx].MissOrder_Japanese;
                case Language.Temp:   return mission_text[idx].MissOrder_Temp;
                case Language.Chinese:   return mission_text[idx].MissOrder_Chinese;
                case Language.Vietnamese:   return mission_text[idx].MissOrder_Vietnamese;
                case Language.Hindi:   return mission_text[idx].MissOrder_Hindi;
            }
        }
        // An out-of-range index and an unmatched language value, such as Count, both reach this
        // line.
        return string.Empty;
    }
    /// <summary>
    /// The getter returns the mission title with the same lazy load and bounds check as
    /// MissionText_MissOrder. If the table fails to load, mission_text stays null and the Length
    /// test throws NullReferenceException.
    /// </summary>
    public static string MissionText_MissTitle(int idx) {
        if (mission_text == null)
            LoadMissionText(Resources.Load(PATH_MISSION_TEXT) as TextAsset);
        if ( -1 < idx && idx < mission_text.Length)
        {
            switch (language) {
                case Language.Korean:   return mission_text[idx].MissTitle_Korean;
                case Language.English:   return mission_text[idx].MissTitle_English;
                case Language.Spanish:   return mission_text[idx].MissTitle_Spanish;
                case Language.Portuguese:   return mission_text[idx].MissTitle_Portuguese;
                case Language.Russian:   return mission_text[idx].MissTitle_Russian;
                case Language.French:   return mission_text[idx].MissTitle_French;
                case Language.German:   return mission_text[idx].MissTitle_German;
                case Language.Italian:   return mission_text[idx].MissTitle_Italian;
                case Language.Turkish:   return mission_text[idx].MissTitle_Turkish;
                case Language.Indonesian:   return mission_text[idx].MissTitle_Taiwanese;
                case Language.Japanese:   return mission_text[idx].MissTitle_Japanese;
                case Language.Temp:   return mission_text[idx].MissTitle_Temp;
                case Language.Chinese:   return mission_text[idx].MissTitle_Chinese;
                case Language.Vietnamese:   return mission_text[idx].MissTitle_Vietnamese;
                case Language.Hindi:   return mission_text[idx].MissTitle_Hindi;
            }
        }
        return string.Empty;
    }
    /// <summary>
    /// The getter returns the story text, with the lazy load and range check shared by the other
    /// MissionText getters.
    /// </summary>
    public static string MissionText_MissStory(int idx) {
        if (mission_text == null)
            LoadMissionText(Resources.Load(PATH_MISSION_TEXT) as TextAsset);
        if ( -1 < idx && idx < mission_text.Length)
        {
            switch (language) {
                case Language.Korean:   return mission_text[idx].MissStory_Korean;
                case Language.English:   return mission_text[idx].MissStory_English;
                case Language.Spanish:   return mission_text[idx].MissStory_Spanish;
                case Language.Portuguese:   return mission_text[idx].MissStory_Portuguese;
                case Language.Russian:   return mission_text[idx].MissStory_Russian;
                case Language.French:   return mission_text[idx].MissStory_French;
                case Language.German:   return mission_text[idx].MissStory_German;
                case Language.Italian:   return mission_text[idx].MissStory_Italian;
                case Language.Turkish:   return mission_text[idx].MissStory_Turkish;
                case Language.Indonesian:   return mission_text[idx].MissStory_Taiwanese;
                case Language.Japanese:   return mission_text[idx].MissStory_Japanese;
                case Language.Temp:   return mission_text[idx].MissStory_Temp;
                case Language.Chinese:   return mission_text[idx].MissStory_Chinese;
                case Language.Vietnamese:   return mission_text[idx].MissStory_Vietnamese;
                case Language.Hindi:   return mission_text[idx].MissStory_Hindi;
            }
        }
        return string.Empty;
    }
    /// <summary>
    /// The getter returns the description text. It behaves like the other MissionText getters for
    /// an unloaded table, an out-of-range index or an unmatched language.
    /// </summary>
    public static string MissionText_MissDesc(int idx) {
        if (mission_text == null)
            LoadMissionText(Resources.Load(PATH_MISSION_TEXT) as TextAsset);
        if ( -1 < idx && idx < mission_text.Length)
        {
            switch (language) {
                case Language.Korean:   return mission_text[idx].MissDesc_Korean;
                case Language.English:   return mission_text[idx].MissDesc_English;
                case Language.Spanish:   return mission_text[idx].MissDesc_Spanish;
                case Language.Portuguese:   return mission_text[idx].MissDesc_Portuguese;
                case Language.Russian:   return mission_text[idx].MissDesc_Russian;
                case Language.French:   return mission_text[idx].MissDesc_French;
                case Language.German:   return mission_text[idx].MissDesc_German;
                case Language.Italian:   return mission_text[idx].MissDesc_Italian;
                case Language.Turkish:   return mission_text[idx].MissDesc_Turkish;
                case Language.Indonesian:   return mission_text[idx].MissDesc_Taiwanese;
                case Language.Japanese:   return mission_text[idx].MissDesc_Japanese;
                case Language.Temp:   return mission_text[idx].MissDesc_Temp;
                case Language.Chinese:   return mission_text[idx].MissDesc_Chinese;
                case Language.Vietnamese:   return mission_text[idx].MissDesc_Vietnamese;
                case Language.Hindi:   return mission_text[idx].MissDesc_Hindi;
            }
        }
        return string.Empty;
    }
    /// <summary>
    /// The getter returns the first of the five clear texts. Each of the five has its own getter
    /// with the same structure.
    /// </summary>
    public static string MissionText_MissClear1(int idx) {
        if (mission_text == null)
            LoadMissionText(Resources.Load(PATH_MISSION_TEXT) as TextAsset);
        if ( -1 < idx && idx < mission_text.Length)
        {
            switch (language) {
                case Language.Korean:   return mission_text[idx].MissClear1_Korean;
                case Language.English:   return mission_text[idx].MissClear1_English;
                case Language.Spanish:   return mission_text[idx].MissClear1_Spanish;
                case Language.Portuguese:   return mission_text[idx].MissClear1_Portuguese;
                case Language.Russian:   return mission_text[idx].MissClear1_Russian;
                case Language.French:   return mission_text[idx].MissClear1_French;
                case Language.German:   return mission_text[idx].MissClear1_German;
                case Language.Italian:   return mission_text[idx].MissClear1_Italian;
                case Language.Turkish:   return mission_text[idx].MissClear1_Turkish;
                case Language.Indonesian:   return mission_text[idx].MissClear1_Taiwanese;
                case Language.Japanese:   return mission_text[idx].MissClear1_Japanese;
                case Language.Temp:   return mission_text[idx].MissClear1_Temp;
                case Language.Chinese:   return mission_text[idx].MissClear1_Chinese;
                case Language.Vietnamese:   return mission_text[idx].MissClear1_Vietnamese;
                case Language.Hindi:   return mission_text[idx].MissClear1_Hindi;
            }
        }
        return string.Empty;
    }
    /// <summary>
    /// The getter returns the second clear text, with the same empty-string result for a bad index
    /// or language.
    /// </summary>
    public static string MissionText_MissClear2(int idx) {
        if (mission_text == null)
            LoadMissionText(Resources.Load(PATH_MISSION_TEXT) as TextAsset);
        if ( -1 < idx && idx < mission_text.Length)
        {
            switch (language) {
                case Language.Korean:   return mission_text[idx].MissClear2_Korean;
                case Language.English:   return mission_text[idx].MissClear2_English;
                case Language.Spanish:   return mission_text[idx].MissClear2_Spanish;
                case Language.Portuguese:   return mission_text[idx].MissClear2_Portuguese;
                case Language.Russian:   return mission_text[idx].MissClear2_Russian;
                case Language.French:   return mission_text[idx].MissClear2_French;
                case Language.German:   return mission_text[idx].MissClear2_German;
                case Language.Italian:   return mission_text[idx].MissClear2_Italian;
                case Language.Turkish:   return mission_text[idx].MissClear2_Turkish;
                case Language.Indonesian:   return mission_text[idx].MissClear2_Taiwanese;
                case Language.Japanese:   return mission_text[idx].MissClear2_Japanese;
                case Language.Temp:   return mission_text[idx].MissClear2_Temp;
                case Language.Chinese:   return mission_text[idx].MissClear2_Chinese;
                case Language.Vietnamese:   return mission_text[idx].MissClear2_Vietnamese;
                case Language.Hindi:   return mission_text[idx].MissClear2_Hindi;
            }
        }
        return string.Empty;
    }
    /// <summary>
    /// The getter returns the third clear text, following the pattern of the other MissionText
    /// getters.
    /// </summary>
    public static string MissionText_MissClear3(int idx) {
        if (mission_text == null)
            LoadMissionText(Resources.Load(PATH_MISSION_TEXT) as TextAsset);
        if ( -1 < idx && idx < mission_text.Length)
        {
            switch (language) {
                case Language.Korean:   return mission_text[idx].MissClear3_Korean;
                case Language.English:   return mission_text[idx].MissClear3_English;
                case Language.Spanish:   return mission_text[idx].MissClear3_Spanish;
                case Language.Portuguese:   return mission_text[idx].MissClear3_Portuguese;
                case Language.Russian:   return mission_text[idx].MissClear3_Russian;
                case Language.French:   return mission_text[idx].MissClear3_French;
                case Language.German:   return mission_text[idx].MissClear3_German;
                case Language.Italian:   return mission_text[idx].MissClear3_Italian;
                case Language.Turkish:   return mission_text[idx].MissClear3_Turkish;
                case Language.Indonesian:   return mission_text[idx].MissClear3_Taiwanese;
                case Language.Japanese:   return mission_text[idx].MissClear3_Japanese;
                case Language.Temp:   return mission_text[idx].MissClear3_Temp;
                case Language.Chinese:   return mission_text[idx].MissClear3_Chinese;
                case Language.Vietnamese:   return mission_text[idx].MissClear3_Vietnamese;
                case Language.Hindi:   return mission_text[idx].MissClear3_Hindi;
            }
        }
        return string.Empty;
    }
    /// <summary>
    /// The getter returns the fourth clear text, following the pattern of the other MissionText
    /// getters.
    /// </summary>
    public static string MissionText_MissClear4(int idx) {
        if (mission_text == null)
            LoadMissionText(Resources.Load(PATH_MISSION_TEXT) as TextAsset);
        if ( -1 < idx && idx < mission_text.Length)
        {
            switch (language) {
                case Language.Korean:   return mission_text[idx].MissClear4_Korean;
                case Language.English:   return mission_text[idx].MissClear4_English;
                case Language.Spanish:   return mission_text[idx].MissClear4_Spanish;
                case Language.Portuguese:   return mission_text[idx].MissClear4_Portuguese;
                case Language.Russian:   return mission_text[idx].MissClear4_Russian;
                case Language.French:   return mission_text[idx].MissClear4_French;
                case Language.German:   return mission_text[idx].MissClear4_German;
                case Language.Italian:   return mission_text[idx].MissClear4_Italian;
                case Language.Turkish:   return mission_text[idx].MissClear4_Turkish;
                case Language.Indonesian:   return mission_text[idx].MissClear4_Taiwanese;
                case Language.Japanese:   return mission_text[idx].MissClear4_Japanese;
                case Language.Temp:   return mission_text[idx].MissClear4_Temp;
                case Language.Chinese:   return mission_text[idx].MissClear4_Chinese;
                case Language.Vietnamese:   return mission_text[idx].MissClear4_Vietnamese;
                case Language.Hindi:   return mission_text[idx].MissClear4_Hindi;
            }
        }
        return string.Empty;
    }
    /// <summary>
    /// The getter returns the fifth clear text, following the pattern of the other MissionText
    /// getters.
    /// </summary>
    public static string MissionText_MissClear5(int idx) {
        if (mission_text == null)
            LoadMissionText(Resources.Load(PATH_MISSION_TEXT) as TextAsset);
        if ( -1 < idx && idx < mission_text.Length)
        {
            switch (language) {
                case Language.Korean:   return mission_text[idx].MissClear5_Korean;
                case Language.English:   return mission_text[idx].MissClear5_English;
                case Language.Spanish:   return mission_text[idx].MissClear5_Spanish;
                case Language.Portuguese:   return mission_text[idx].MissClear5_Portuguese;
                case Language.Russian:   return mission_text[idx].MissClear5_Russian;
                case Language.French:   return mission_text[idx].MissClear5_French;
                case Language.German:   return mission_text[idx].MissClear5_German;
                case Language.Italian:   return mission_text[idx].MissClear5_Italian;
                case Language.Turkish:   return mission_text[idx].MissClear5_Turkish;
                case Language.Indonesian:   return mission_text[idx].MissClear5_Taiwanese;
                case Language.Japanese:   return mission_text[idx].MissClear5_Japanese;
                case Language.Temp:   return mission_text[idx].MissClear5_Temp;
                case Language.Chinese:   return mission_text[idx].MissClear5_Chinese;
                case Language.Vietnamese:   return mission_text[idx].MissClear5_Vietnamese;
                case Language.Hindi:   return mission_text[idx].MissClear5_Hindi;
            }
        }
        return string.Empty;
    }
	#endregion
	#region item_consumable
	//item_consumable 테이블 전역
    public static Item_Consumable[] item_consumable;
	//item_consumable 테이블 클래스
    public class Item_Consumable {
        /// <summary>
        /// ItemType holds one of the ITEMTYPE_* constants declared near the top of this class.
        /// PriceUSD is kept as text, while the gold and M prices are numbers.
        /// </summary>
        public int Index;
        public short ShopType;
        public short ItemType;
        public short RecoveryRate;
        public int ServiceTime;
        public int Gold;
        public int Mmoney;
        public int BP;
        public int PriceGold;
        public int PriceM;
        public string PriceUSD;
        public int EffectIndex;
        public string ItemName_Korean;
        public string ItemDesc_Korean;
        public string ItemName_English;
        public string ItemDesc_English;
        public string ItemName_Spanish;
        public string ItemDesc_Spanish;
        public string ItemName_Portuguese;
        public string ItemDesc_Portuguese;
        public string ItemName_Russian;
        public string ItemDesc_Russian;
        public string ItemName_French;
        public string ItemDesc_French;
        public string ItemName_German;
        public string ItemDesc_German;
        public string ItemName_Italian;
        public string ItemDesc_Italian;
        public string ItemName_Turkish;
        public string ItemDesc_Turkish;
        public string ItemName_Taiwanese;
        public string ItemDesc_Taiwanese;
        public string ItemName_Japanese;
        public string ItemDesc_Japanese;
        public string ItemName_Temp;
        public string ItemDesc_Temp;
        public string ItemName_Chinese;
        public string ItemDesc_Chinese;
        public string ItemName_Vietnamese;
        public string ItemDesc_Vietnamese;
        public string ItemName_Hindi;
        public string ItemDesc_Hindi;
    }
    /// <summary>
    /// This loader follows the common layout. Twelve fixed fields, with PriceUSD as a string among
    /// them, are followed by a name and a description for each language in enum order.
    /// </summary>
    public static void LoadItemConsumable( TextAsset text ) {
        if (item_consumable != null)
        {
            if (Debug.isDebugBuild) Debug.Log("TableMgr : item_consumable is already loaded");
            return;
        }
        if (text) {
            if (Debug.isDebugBuild) Debug.Log(text.name);
        } else { 
            Debug.Log("item_consumable Loading Error!!");
            return;
        }
        currentByteArr = Decrypt(text.bytes, KeyData());
        int offset = 0;
        short count = ByteToInt16(offset);
        offset += 2;
        item_consumable = new Item_Consumable[count];
        for (int i = 0; i < count; i++)
        {
			ShortAtOffset(ref offset);item_consumable[i] = new Item_Consumable();
			item_consumable[i].Index = IntAtOffset(ref offset);
			item_consumable[i].ShopType = ShortAtOffset(ref offset);
			item_consumable[i].ItemType = ShortAtOffset(ref offset);
			item_consumable[i].RecoveryRate = ShortAtOffset(ref offset);
			item_consumable[i].ServiceTime = IntAtOffset(ref offset);
			item_consumable[i].Gold = IntAtOffset(ref offset);
			item_consumable[i].Mmoney = IntAtOffset(ref offset);
			item_consumable[i].BP = IntAtOffset(ref offset);
			item_consumable[i].PriceGold = IntAtOffset(ref offset);
			item_consumable[i].PriceM = IntAtOffset(ref offset);
			// PriceUSD is read as a length-prefixed string. Its variable width moves the position
			// of EffectIndex and of every later field.
			item_consumable[i].PriceUSD = StringAtOffset(ref offset);
			item_consumable[i].EffectIndex = IntAtOffset(ref offset);
			item_consumable[i].ItemName_Korean = StringAtOffset(ref offset);
			item_consumable[i].ItemDesc_Korean = StringAtOffset(ref offset);
			item_consumable[i].ItemName_English = StringAtOffset(ref offset);
			item_consumable[i].ItemDesc_English = StringAtOffset(ref offset);
			item_consumable[i].ItemName_Spanish = StringAtOffset(ref offset);
			item_consumable[i].ItemDesc_Spanish = StringAtOffset(ref offset);
			item_consumable[i].ItemName_Portuguese = StringAtOffset(ref offset);
			item_consumable[i].ItemDesc_Portuguese = StringAtOffset(ref offset);
			item_consumable[i].ItemName_Russian = StringAtOffset(ref offset);
			item_consumable[i].ItemDesc_Russian = StringAtOffset(ref offset);
			item_consumable[i].ItemName_French = StringAtOffset(ref offset);
			item_consumable[i].ItemDesc_French = StringAtOffset(ref offset);
			item_consumable[i].ItemName_German = StringAtOffset(ref offset);
			item_consumable[i].ItemDesc_German = StringAtOffset(ref offset);
			item_consumable[i].ItemName_Italian = StringAtOffset(ref offset);
			item_consumable[i].ItemDesc_Italian = StringAtOffset(ref offset);
			item_consumable[i].ItemName_Turkish = StringAtOffset(ref offset);
			item_consumable[i].ItemDesc_Turkish = StringAtOffset(ref offset);
			item_consumable[i].ItemName_Taiwanese = StringAtOffset(ref offset);
			item_consumable[i].ItemDesc_Taiwanese = StringAtOffset(ref offset);
			item_consumable[i].ItemName_Japanese = StringAtOffset(ref offset);
			item_consumable[i].ItemDesc_Japanese = StringAtOffset(ref offset);
			item_consumable[i].ItemName_Temp = StringAtOffset(ref offset);
			item_consumable[i].ItemDesc_Temp = StringAtOffset(ref offset);
			item_consumable[i].ItemName_Chinese = StringAtOffset(ref offset);
			item_consumable[i].ItemDesc_Chinese = StringAtOffset(ref offset);
			item_consumable[i].ItemName_Vietnamese = StringAtOffset(ref offset);
			item_consumable[i].ItemDesc_Vietnamese = StringAtOffset(ref offset);
			item_consumable[i].ItemName_Hindi = StringAtOffset(ref offset);
			item_consumable[i].ItemDesc_Hindi = StringAtOffset(ref offset);
            if (Debug.isDebugBuild) Debug.Log("힌디어 : " + item_consumable[i].ItemDesc_Hindi);
        }
        currentByteArr = null;
        text = null;
    }
    /// <summary>
    /// Unlike the episode and mission getters, this getter neither loads the table nor checks idx.
    /// LoadItemConsumable or LoadAll must have run first, or the access throws
    /// NullReferenceException.
    /// </summary>
    public static string Item_Consumable_Name(int idx) {
        switch (language) {
            case Language.Korean:   return item_consumable[idx].ItemName_Korean;
            case Language.English:   return item_consumable[idx].ItemName_English;
            case Language.Spanish:   return item_consumable[idx].ItemName_Spanish;
            case Language.Portuguese:   return item_consumable[idx].ItemName_Portuguese;
            case Language.Russian:   return item_consumable[idx].ItemName_Russian;
            case Language.French:   return item_consumable[idx].ItemName_French;
            case Language.German:   return item_consumable[idx].ItemName_German;
            case Language.Italian:   return item_consumable[idx].ItemName_Italian;
            case Language.Turkish:   return item_consumable[idx].ItemName_Turkish;
            case Language.Indonesian:   return item_consumable[idx].ItemName_Taiwanese;
            case Language.Japanese:   return item_consumable[idx].ItemName_Japanese;
            case Language.Temp:   return item_consumable[idx].ItemName_Temp;
            case Language.Chinese:   return item_consumable[idx].ItemName_Chinese;
            case Language.Vietnamese:   return item_consumable[idx].ItemName_Vietnamese;
            case Language.Hindi:   return item_consumable[idx].ItemName_Hindi;
            default: return string.Empty;
        }
    }
    /// <summary>
    /// The getter returns the item description for the current language and has the same
    /// preconditions as Item_Consumable_Name.
    /// </summary>
    public static string Item_Consumable_Desc(int idx) {
        switch (language) {
            case Language.Korean:   return item_consumable[idx].ItemDesc_Korean;
            case Language.English:   return item_consumable[idx].ItemDesc_English;
            case Language.Spanish:   return item_consumable[idx].ItemDesc_Spanish;
            case Language.Portuguese:   return item_consumable[idx].ItemDesc_Portuguese;
            case Language.Russian:   return item_consumable[idx].ItemDesc_Russian;
            case Language.French:   return item_consumable[idx].ItemDesc_French;
            case Language.German:   return item_consumable[idx].ItemDesc_German;
            case Language.Italian:   return item_consumable[idx].ItemDesc_Italian;
            case Language.Turkish:   return item_consumable[idx].ItemDesc_Turkish;
            case Language.Indonesian:   return item_consumable[idx].ItemDesc_Taiwanese;
            case Language.Japanese:   return item_consumable[idx].ItemDesc_Japanese;
            case Language.Temp:   return item_consumable[idx].ItemDesc_Temp;
            case Language.Chinese:   return item_consumable[idx].ItemDesc_Chinese;
            case Language.Vietnamese:   return item_consumable[idx].ItemDesc_Vietnamese;
            case Language.Hindi:   return item_consumable[idx].ItemDesc_Hindi;
            default: return string.Empty;
        }
    }
	#endregion
	#region itemDrop
	//itemDrop 테이블 전역
    public static ItemDrop[] itemDrop;
	//itemDrop 테이블 클래스
    public class ItemDrop {
        /// <summary>
        /// The record is a discarded 2-byte value, a 4-byte Index, a 2-byte Used and a 4-byte
        /// Value, which makes 12 bytes per record.
        /// </summary>
        public int Index;
        public short Used;
        public int Value;
    }
    /// <summary>
    /// This loader follows the common layout with fixed 12-byte records.
    /// </summary>
    public static void LoadItemDrop( TextAsset text ) {
        if (itemDrop != null)
        {
            if (Debug.isDebugBuild) Debug.Log("TableMgr : ItemDrop is already loaded");
            return;
        }
        if (text) {
            if (Debug.isDebugBuild) Debug.Log(text.name);
        } else { 
            Debug.Log("ItemDrop Loading Error!!");
            return;
        }
        currentByteArr = Decrypt(text.bytes, KeyData());
        int offset = 0;
        short count = ByteToInt16(offset);
        offset += 2;
        itemDrop = new ItemDrop[count];
        for (int i = 0; i < count; i++)
        {
			ShortAtOffset(ref offset);itemDrop[i] = new ItemDrop();
			itemDrop[i].Index = IntAtOffset(ref offset);
			itemDrop[i].Used = ShortAtOffset(ref offset);
			itemDrop[i].Value = IntAtOffset(ref offset);
            if (Debug.isDebugBuild) Debug.Log(itemDrop[i].Index);
        }
        currentByteArr = null;
        text = null;
    }
	#endregion
	#region itemDropBox
	//itemDropBox 테이블 전역
    public static ItemDropBox[] itemDropBox;
	//itemDropBox 테이블 클래스
    public class ItemDropBox {
        /// <summary>
        /// _ItemDropRate_Index keeps the raw comma list as read. ItemDropRate_Index holds its
        /// parsed form in exactly 10 slots.
        /// </summary>
        public int Index;
        public string _ItemDropRate_Index;
        /// <summary>
        /// Each instance gets its own 10-element array. LoadItemDropBox writes all 10 entries,
        /// using -1 for positions the list does not supply.
        /// </summary>
        public int[] ItemDropRate_Index = new int[ 10 ];
    }
    /// <summary>
    /// This loader follows the common layout and also parses each record's comma-separated list
    /// into the fixed 10-slot array.
    /// </summary>
    public static void LoadItemDropBox( TextAsset text ) {
        if (itemDropBox != null)
        {
            if (Debug.isDebugBuild) Debug.Log("TableMgr : ItemDropBox is already loaded");
            return;
        }
        if (text) {
            if (Debug.isDebugBuild) Debug.Log(text.name);
        } else { 
            Debug.Log("ItemDropBox Loading Error!!");
            return;
        }
        currentByteArr = Decrypt(text.bytes, KeyData());
        int offset = 0;
        short count = ByteToInt16(offset);
        offset += 2;
        itemDropBox = new ItemDropBox[count];
        for (int i = 0; i < count; i++)
        {
			ShortAtOffset(ref offset);itemDropBox[i] = new ItemDropBox();
			itemDropBox[i].Index = IntAtOffset(ref offset);
			itemDropBox[i]._ItemDropRate_Index = StringAtOffset(ref offset);
			// Empty pieces are dropped before parsing. For example, "3,,5" yields ["3","5"], so
			// later ids move up one position instead of leaving a gap.
			string[] rateIdx = itemDropBox[i]._ItemDropRate_Index.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
			for (int j = 0; j < itemDropBox[i].ItemDropRate_Index.Length; j++)
				itemDropBox[i].ItemDropRate_Index[j] = j < rateIdx.Length ? int.Parse(rateIdx[j]) : -1;
            if (Debug.isDebugBuild) Debug.Log(itemDropBox[i]._ItemDropRate_Index);
        }
        currentByteArr = null;
        text = null;
    }
	#endregion
	#region itemDropRate
	//itemDropRate 테이블 전역
    public static ItemDropRate[] itemDropRate;
	//itemDropRate 테이블 클래스
    public class ItemDropRate {
        /// <summary>
        /// Item is a 4-byte value and Rate a 2-byte value, so each record is 2 + 4 + 4 + 2 = 12
        /// bytes.
        /// </summary>
        public int Index;
        public int Item;
        public short Rate;
    }
    /// <summary>
    /// This loader follows the common layout. Records consist of the discarded short, Index, Item
    /// and Rate.
    /// </summary>
    public static void LoadItemDropRate( TextAsset text ) {
        if (itemDropRate != null)
        {
            if (Debug.isDebugBuild) Debug.Log("TableMgr : ItemDropRate is already loaded");
            return;
        }
        if (text) {
            if (Debug.isDebugBuild) Debug.Log(text.name);
        } else { 
            Debug.Log("ItemDropRate Loading Error!!");
            return;
        }
        currentByteArr = Decrypt(text.bytes, KeyData());
        int offset = 0;
        short count = ByteToInt16(offset);
        offset += 2;
        itemDropRate = new ItemDropRate[count];
        for (int i = 0; i < count; i++)
        {
			ShortAtOffset(ref offset);itemDropRate[i] = new ItemDropRate();
			itemDropRate[i].Index = IntAtOffset(ref offset);
			itemDropRate[i].Item = IntAtOffset(ref offset);
			itemDropRate[i].Rate = ShortAtOffset(ref offset);
            if (Debug.isDebugBuild) Debug.Log(itemDropRate[i].Index);
        }
        currentByteArr = null;
        text = null;
    }
	#endregion
	#region map_spot
	//map_spot 테이블 전역
    public static Map_Spot[] map_spot;
	//map_spot 테이블 클래스
    public class Map_Spot {
        /// <summary>
        /// Only Index is read per record, so each record is a discarded 2-byte value followed by 4
        /// bytes.
        /// </summary>
        public int Index;
    }
    /// <summary>
    /// This loader follows the common layout with 6-byte records.
    /// </summary>
    public static void LoadMapSpot( TextAsset text ) {
        if (map_spot != null)
        {
            if (Debug.isDebugBuild) Debug.Log("TableMgr : map_spot is already loaded");
            return;
        }
        if (text) {
            if (Debug.isDebugBuild) Debug.Log(text.name);
        } else { 
            Debug.Log("map_spot Loading Error!!");
            return;
        }
        currentByteArr = Decrypt(text.bytes, KeyData());
        int offset = 0;
        short count = ByteToInt16(offset);
        offset += 2;
        map_spot = new Map_Spot[count];
        for (int i = 0; i < count; i++)
        {
			ShortAtOffset(ref offset);map_spot[i] = new Map_Spot();
			map_spot[i].Index = IntAtOffset(ref offset);
            if (Debug.isDebugBuild) Debug.Log(map_spot[i].Index);
        }
        currentByteArr = null;
        text = null;
    }
	#endregion
	#region wolrdCode
	//wolrdCode 테이블 전역
    public static WolrdCode[] wolrdCode;
	//wolrdCode 테이블 클래스
    public class WolrdCode {
        /// <summary>
        /// This record has no numeric Index, only two length-prefixed strings after the discarded
        /// 2-byte value.
        /// </summary>
        public string code;
        public string name;
    }
    /// <summary>
    /// This loader follows the common layout. code and name are read in that order for each record.
    /// </summary>
    public static void LoadWolrdCode( TextAsset text ) {
        if (wolrdCode != null)
        {
            if (Debug.isDebugBuild) Debug.Log("TableMgr : WolrdCode is already loaded");
            return;
        }
        if (text) {
            if (Debug.isDebugBuild) Debug.Log(text.name);
        } else { 
            Debug.Log("wolrdCode Loading Error!!");
            return;
        }
        currentByteArr = Decrypt(text.bytes, KeyData());
        int offset = 0;
        short count = ByteToInt16(offset);
        offset += 2;
        wolrdCode = new WolrdCode[count];
        for (int i = 0; i < count; i++)
        {
			ShortAtOffset(ref offset);wolrdCode[i] = new WolrdCode();
			wolrdCode[i].code = StringAtOffset(ref offset);
			wolrdCode[i].name = StringAtOffset(ref offset);
            if (Debug.isDebugBuild) Debug.Log(wolrdCode[i].name);
        }
        currentByteArr = null;
        text = null;
    }
	#endregion
	#region text_ui
	//text_ui 테이블 전역
    public static Text_UI[] text_ui;
	//text_ui 테이블 클래스
    public class Text_UI {
        /// <summary>
        /// Columns follow the Language enum order. The column named Taiwanese is the one returned
        /// for Language.Indonesian.
        /// </summary>
        public int Index;
        public string Korean;
        public string English;
        public string Spanish;
        public string Portuguese;
        public string Russian;
        public string French;
        public string German;
        public string Italian;
        public string Turkish;
        public string Taiwanese;
        public string Japanese;
        public string Temp;
        public string Chinese;
        public string Vietnamese;
        public string Hindi;
    }
    /// <summary>
    /// This loader follows the common layout. Each record has a 4-byte Index and then fifteen
    /// length-prefixed strings.
    /// </summary>
    public static void LoadTexUI( TextAsset text ) {
        if (text_ui != null)
        {
            if (Debug.isDebugBuild) Debug.Log("TableMgr : Text_UI is already loaded");
            return;
        }
        if (text) {
            if (Debug.isDebugBuild) Debug.Log(text.name);
        } else { 
            Debug.Log("Text_UI Loading Error!!");
            return;
        }
        currentByteArr = Decrypt(text.bytes, KeyData());
        int offset = 0;
        short count = ByteToInt16(offset);
        offset += 2;
        text_ui = new Text_UI[count];
        for (int i = 0; i < count; i++)
        {
			ShortAtOffset(ref offset);text_ui[i] = new Text_UI();
			text_ui[i].Index = IntAtOffset(ref offset);
			text_ui[i].Korean = StringAtOffset(ref offset);
			text_ui[i].English = StringAtOffset(ref offset);
			text_ui[i].Spanish = StringAtOffset(ref offset);
			text_ui[i].Portuguese = StringAtOffset(ref offset);
			text_ui[i].Russian = StringAtOffset(ref offset);
			text_ui[i].French = StringAtOffset(ref offset);
			text_ui[i].German = StringAtOffset(ref offset);
			text_ui[i].Italian = StringAtOffset(ref offset);
			text_ui[i].Turkish = StringAtOffset(ref offset);
			text_ui[i].Taiwanese = StringAtOffset(ref offset);
			text_ui[i].Japanese = StringAtOffset(ref offset);
			text_ui[i].Temp = StringAtOffset(ref offset);
			text_ui[i].Chinese = StringAtOffset(ref offset);
			text_ui[i].Vietnamese = StringAtOffset(ref offset);
			text_ui[i].Hindi = StringAtOffset(ref offset);
            if (Debug.isDebugBuild) Debug.Log("Hindi : " + text_ui[i].Hindi);
        }
        currentByteArr = null;
        text = null;
    }
    /// <summary>
    /// The getter returns UI text for the current language and loads the table on first use.
    /// </summary>
    public static string Text_UIGetText(int idx) {
        if (text_ui == null)
            LoadTexUI(Resources.Load(PATH_TEXT_UI) as TextAsset);
        // Only the upper bound is checked. An index at or past Length returns an empty string,
        // while a negative index reaches the array access and throws IndexOutOfRangeException.
        if (text_ui.Length <= idx)
            return string.Empty;
        switch (language) {
            case Language.Korean:   return text_ui[idx].Korean;
            case Language.English:   return text_ui[idx].English;
            case Language.Spanish:   return text_ui[idx].Spanish;
            case Language.Portuguese:   return text_ui[idx].Portuguese;
            case Language.Russian:   return text_ui[idx].Russian;
            case Language.French:   return text_ui[idx].French;
            case Language.German:   return text_ui[idx].German;
            case Language.Italian:   return text_ui[idx].Italian;
            case Language.Turkish:   return text_ui[idx].Turkish;
            case Language.Indonesian:   return text_ui[idx].Taiwanese;
            case Language.Japanese:   return text_ui[idx].Japanese;
            case Language.Temp:   return text_ui[idx].Temp;
            case Language.Chinese:   return text_ui[idx].Chinese;
            case Language.Vietnamese:   return text_ui[idx].Vietnamese;
            case Language.Hindi:   return text_ui[idx].Hindi;
            default: return string.Empty;
        }
    }
	#endregion
	#region text_message
	//text_message 테이블 전역
    public static Text_Message[] text_message;
	//text_message 테이블 클래스
    public class Text_Message {
        /// <summary>
        /// RType is a 2-byte field stored between Index and the language columns.
        /// Text_MessageGetText does not use it.
        /// </summary>
        public int Index;
        public short RType;
        public string Korean;
        public string English;
        public string Spanish;
        public string Portuguese;
        public string Russian;
        public string French;
        public string German;
        public string Italian;
        public string Turkish;
        public string Taiwanese;
        public string Japanese;
        public string Temp;
        public string Chinese;
        public string Vietnamese;
        public string Hindi;
    }
    /// <summary>
    /// This loader follows the common layout. RType must be read right after Index so that the
    /// fifteen strings line up.
    /// </summary>
    public static void LoadTexMessage( TextAsset text ) {
        if (text_message != null)
        {
            if (Debug.isDebugBuild) Debug.Log("TableMgr : text_message is already loaded");
            return;
        }
        if (text) {
            if (Debug.isDebugBuild) Debug.Log(text.name);
        } else { 
            Debug.Log("text_message Loading Error!!");
            return;
        }
        currentByteArr = Decrypt(text.bytes, KeyData());
        int offset = 0;
        short count = ByteToInt16(offset);
        offset += 2;
        text_message = new Text_Message[count];
        for (int i = 0; i < count; i++)
        {
			ShortAtOffset(ref offset);text_message[i] = new Text_Message();
			text_message[i].Index = IntAtOffset(ref offset);
			text_message[i].RType = ShortAtOffset(ref offset);
			text_message[i].Korean = StringAtOffset(ref offset);
			text_message[i].English = StringAtOffset(ref offset);
			text_message[i].Spanish = StringAtOffset(ref offset);
			text_message[i].Portuguese = StringAtOffset(ref offset);
			text_message[i].Russian = StringAtOffset(ref offset);
			text_message[i].French = StringAtOffset(ref offset);
			text_message[i].German = StringAtOffset(ref offset);
			text_message[i].Italian = StringAtOffset(ref offset);
			text_message[i].Turkish = StringAtOffset(ref offset);
			text_message[i].Taiwanese = StringAtOffset(ref offset);
			text_message[i].Japanese = StringAtOffset(ref offset);
			text_message[i].Temp = StringAtOffset(ref offset);
			text_message[i].Chinese = StringAtOffset(ref offset);
			text_message[i].Vietnamese = StringAtOffset(ref offset);
			text_message[i].Hindi = StringAtOffset(ref offset);
            if (Debug.isDebugBuild) Debug.Log("Hindi : " + text_message[i].Hindi);
        }
        currentByteArr = null;
        text = null;
    }
    /// <summary>
    /// The getter returns message text for the current language and loads the table on first use.
    /// </summary>
    public static string Text_MessageGetText(int idx) {
        if (text_message == null)
            LoadTexMessage(Resources.Load(PATH_TEXT_MESSAGE) as TextAsset);
        // Both bounds are checked, so -1 and Length each return an empty string instead of
        // throwing.
        if (text_message.Length <= idx || -1 >= idx)
            return string.Empty;
        switch (language) {
            case Language.Korean:   return text_message[idx].Korean;
            case Language.English:   return text_message[idx].English;
            case Language.Spanish:   return text_message[idx].Spanish;
            case Language.Portuguese:   return text_message[idx].Portuguese;
            case Language.Russian:   return text_message[idx].Russian;
            case Language.French:   return text_message[idx].French;
            case Language.German:   return text_message[idx].German;
            case Language.Italian:   return text_message[idx].Italian;
            case Language.Turkish:   return text_message[idx].Turkish;
            case Language.Indonesian:   return text_message[idx].Taiwanese;
            case Language.Japanese:   return text_message[idx].Japanese;
            case Language.Temp:   return text_message[idx].Temp;
            case Language.Chinese:   return text_message[idx].Chinese;
            case Language.Vietnamese:   return text_message[idx].Vietnamese;
            case Language.Hindi:   return text_message[idx].Hindi;
            default: return string.Empty;
        }
    }
	#endregion
	#region shop_exchange
	//shop_exchange 테이블 전역
    public static Shop_Exchange[] shop_exchange;
	//shop_exchange 테이블 클래스
    public class Shop_Exchange {
        /// <summary>
        /// USD and Icon are strings, so record width varies with their lengths.
        /// </summary>
        public int Index;
        public short MoneyType;
        public int ItemIndex;
        public string USD;
        public int Price_Gold;
        public string Icon;
    }
    /// <summary>
    /// This loader follows the common layout. USD is read between ItemIndex and Price_Gold.
    /// </summary>
    public static void LoadShopExchange( TextAsset text ) {
        if (shop_exchange != null)
        {
            if (Debug.isDebugBuild) Debug.Log("TableMgr : Shop_Exchange is already loaded");
            return;
        }
        if (text) {
            if (Debug.isDebugBuild) Debug.Log(text.name);
        } else { 
            Debug.Log("Shop_Exchange Loading Error!!");
            return;
        }
        currentByteArr = Decrypt(text.bytes, KeyData());
        int offset = 0;
        short count = ByteToInt16(offset);
        offset += 2;
        shop_exchange = new Shop_Exchange[count];
        for (int i = 0; i < count; i++)
        {
			ShortAtOffset(ref offset);shop_exchange[i] = new Shop_Exchange();
			shop_exchange[i].Index = IntAtOffset(ref offset);
			shop_exchange[i].MoneyType = ShortAtOffset(ref offset);
			shop_exchange[i].ItemIndex = IntAtOffset(ref offset);
			shop_exchange[i].USD = StringAtOffset(ref offset);
			shop_exchange[i].Price_Gold = IntAtOffset(ref offset);
			shop_exchange[i].Icon = StringAtOffset(ref offset);
            if (Debug.isDebugBuild) Debug.Log(shop_exchange[i].Icon);
        }
        currentByteArr = null;
        text = null;
    }
	#endregion
	#region shop_fighter
	//shop_fighter 테이블 전역
    public static Shop_Fighter[] shop_fighter;
	//shop_fighter 테이블 클래스
    public class Shop_Fighter {
        /// <summary>
        /// The record holds six fixed fields and then Icon, a length-prefixed string at the end.
        /// </summary>
        public int Index;
        public short Group;
        public int FighterIndex;
        public int Price_Gold;
        public int Price_M;
        public int EnableCondition;
        public string Icon;
    }
    /// <summary>
    /// This loader follows the common layout. Fields are read in declaration order, with Group as
    /// the only 2-byte field.
    /// </summary>
    public static void LoadShopFighter( TextAsset text ) {
        if (shop_fighter != null)
        {
            if (Debug.isDebugBuild) Debug.Log("TableMgr : Shop_Fighter is already loaded");
            return;
        }
        if (text) {
            if (Debug.isDebugBuild) Debug.Log(text.name);
        } else { 
            Debug.Log("Shop_Fighter Loading Error!!");
            return;
        }
        currentByteArr = Decrypt(text.bytes, KeyData());
        int offset = 0;
        short count = ByteToInt16(offset);
        offset += 2;
        shop_fighter = new Shop_Fighter[count];
        for (int i = 0; i < count; i++)
        {
			ShortAtOffset(ref offset);shop_fighter[i] = new Shop_Fighter();
			shop_fighter[i].Index = IntAtOffset(ref offset);
			shop_fighter[i].Group = ShortAtOffset(ref offset);
			shop_fighter[i].FighterIndex = IntAtOffset(ref offset);
			shop_fighter[i].Price_Gold = IntAtOffset(ref offset);
			shop_fighter[i].Price_M = IntAtOffset(ref offset);
			shop_fighter[i].EnableCondition = IntAtOffset(ref offset);
			shop_fighter[i].Icon = StringAtOffset(ref offset);
            if (Debug.isDebugBuild) Debug.Log(shop_fighter[i].Index);
        }
        currentByteArr = null;
        text = null;
    }
	#endregion
	#region shop_battleZone
	//shop_battleZone 테이블 전역
    public static Shop_BattleZone[] shop_battleZone;
	//shop_battleZone 테이블 클래스
    public class Shop_BattleZone {
        /// <summary>
        /// ItemIndex is a 2-byte value, while both prices are 4-byte values.
        /// </summary>
        public int Index;
        public short ItemIndex;
        public int Price_Gold;
        public int Price_M;
    }
    /// <summary>
    /// This loader follows the common layout with fixed 16-byte records: the discarded short,
    /// Index, ItemIndex and two prices.
    /// </summary>
    public static void LoadShopBattleZone( TextAsset text ) {
        if (shop_battleZone != null)
        {
            if (Debug.isDebugBuild) Debug.Log("TableMgr : LoadShopBattleZone is already loaded");
            return;
        }
        if (text) {
            if (Debug.isDebugBuild) Debug.Log(text.name);
        } else { 
            Debug.Log("shop_battleZone Loading Error!!");
            return;
        }
        currentByteArr = Decrypt(text.bytes, KeyData());
        int offset = 0;
        short count = ByteToInt16(offset);
        offset += 2;
        shop_battleZone = new Shop_BattleZone[count];
        for (int i = 0; i < count; i++)
        {
			ShortAtOffset(ref offset);shop_battleZone[i] = new Shop_BattleZone();
			shop_battleZone[i].Index = IntAtOffset(ref offset);
			shop_battleZone[i].ItemIndex = ShortAtOffset(ref offset);
			shop_battleZone[i].Price_Gold = IntAtOffset(ref offset);
			shop_battleZone[i].Price_M = IntAtOffset(ref offset);
            if (Debug.isDebugBuild) Debug.Log(shop_battleZone[i].Index);
        }
        currentByteArr = null;
        text = null;
    }
	#endregion
    /// <summary>
    /// The method loads each table listed below once, in this order. Each loader skips a table that
    /// is already filled, so tables that lazy getters loaded earlier are not read twice.
    /// </summary>
    public static void LoadAll() {
        if (!loaded) {
			LoadFighter(Resources.Load(PATH_FIGHTER) as TextAsset);
			LoadFighterReinforce(Resources.Load(PATH_FIGHTER_REINFORCE) as TextAsset);
			LoadNPC(Resources.Load(PATH_NPC) as TextAsset);
			LoadNPCWeapon(Resources.Load(PATH_NPC_WEAPON) as TextAsset);
			LoadEpisode(Resources.Load(PATH_EPISODE) as TextAsset);
			LoadMission(Resources.Load(PATH_MISSION) as TextAsset);
			LoadMissionText(Resources.Load(PATH_MISSION_TEXT) as TextAsset);
			LoadItemConsumable(Resources.Load(PATH_ITEM_CONSUMABLE) as TextAsset);
			LoadItemDrop(Resources.Load(PATH_ITEMDROP) as TextAsset);
			LoadItemDropBox(Resources.Load(PATH_ITEMDROPBOX) as TextAsset);
			LoadItemDropRate(Resources.Load(PATH_ITEMDROPRATE) as TextAsset);
			LoadMapSpot(Resources.Load(PATH_MAP_SPOT) as TextAsset);
			LoadTexUI(Resources.Load(PATH_TEXT_UI) as TextAsset);
			LoadTexMessage(Resources.Load(PATH_TEXT_MESSAGE) as TextAsset);
			LoadShopExchange(Resources.Load(PATH_SHOP_EXCHANGE) as TextAsset);
			LoadShopFighter(Resources.Load(PATH_SHOP_FIGHTER) as TextAsset);
			LoadShopBattleZone(Resources.Load(PATH_SHOP_BATTLEZONE) as TextAsset);
            // The flag is set even if a loader logged an error and returned early. A failed table
            // is then never retried by LoadAll, although lazy getters still retry it because they
            // check for null.
            loaded = true;
        }
    }
	//==============================================================================
	////Write .bytes Array, Create DataSheetmgr, ParseMgr function
	//==============================================================================
    public static string Key2() {
        // Returns one of the four parts that KeyData joins in the fixed order Key0, Key1, Key2,
        // Key3. Changing any part changes the key for every table asset and for the save file.
        return "KEY2PART";
    }
    
    /// <summary>
    /// The reader returns the byte at offset and advances offset by 1. Like every *AtOffset reader,
    /// it captures the position before advancing so that the caller's offset moves past the value.
    /// </summary>
    public static byte ByteAtOffset(ref int offset) {
        int o = offset;
        offset += 1;
        return currentByteArr[o];
    }
    
	/// <summary>
	/// The reader returns the 2-byte little-endian value at offset and advances offset by 2.
	/// Loaders also call it without using the result, to skip the leading value of each record.
	/// </summary>
	public static short ShortAtOffset(ref int offset) {
        int o = offset;
        offset += 2;
        return ByteToInt16(o);
    }
    
	/// <summary>
	/// The reader returns the 4-byte little-endian value at offset and advances offset by 4. Most
	/// numeric table fields go through this reader.
	/// </summary>
	public static int IntAtOffset(ref int offset) {
        int o = offset;
        offset += 4;
        return ByteToInt32(o);
    }

    /// <summary>
    /// The reader returns the 8-byte little-endian value from currentByteArr and advances offset by
    /// 8.
    /// </summary>
    public static long LongAtOffset(ref int offset) {
        int o = offset;
        offset += 8;
        return ByteToInt64(o);
    }
    /// <summary>
    /// This is the same 8-byte read as LongAtOffset, but it reads from saveData, so LoadForDecrypt
    /// can parse the save buffer while currentByteArr is null.
    /// </summary>
    public static long LongAtOffsetSaveData(ref int offset) {
        int o = offset;
        offset += 8;
        return ByteToInt64SaveData(o);
    }
	
    /// <summary>
    /// The reader reads a 2-byte length and then decodes that many UTF-8 bytes. For example, length
    /// 5 moves offset forward by 7 in total. A zero length gives an empty string, and a negative
    /// length makes the decode throw ArgumentOutOfRangeException.
    /// </summary>
    public static string StringAtOffset(ref int offset) {
        short len = ByteToInt16(offset);
        offset += 2;
        int o = offset;
        offset += len;
        return BytesToStr(o, len);
    }

    /// <summary>
    /// Returns the part that KeyData places first in the key. The parts are joined in numeric
    /// order, not in the order they appear in this class.
    /// </summary>
    public static string Key0() {
        return "KEY0PART";
    }
	#region utils
    /// <summary>
    /// The ASCII encoder writes one byte per char and replaces any char above 0x7F with '?', so
    /// non-ASCII text does not survive a round trip.
    /// </summary>
    public static byte[] StrToBytes(string str) {
        System.Text.ASCIIEncoding encoding=new System.Text.ASCIIEncoding();
        return encoding.GetBytes(str);
    }

    /// <summary>
    /// Decodes bytes as ASCII. A byte above 0x7F becomes '?'. Table strings instead go through the
    /// UTF-8 overload below.
    /// </summary>
    public static string BytesToStr(byte[] byteArray) {
		System.Text.ASCIIEncoding encoding=new System.Text.ASCIIEncoding();
		return encoding.GetString(byteArray);
    }

	/// <summary>
	/// This one UTF-8 encoder is shared by the string decoding of tables, the key conversions in
	/// Encrypt and Decrypt, and the server helpers.
	/// </summary>
	static private System.Text.UTF8Encoding encoding=new System.Text.UTF8Encoding();
    
    /// <summary>
    /// Decodes len bytes from currentByteArr as UTF-8, starting at offset. Non-ASCII table text,
    /// such as the Hindi columns, is read through this overload.
    /// </summary>
    public static string BytesToStr(int offset, int len){
        return encoding.GetString(currentByteArr, offset, len);
    }
    
    /// <summary>
    /// Little-endian assembly of 8 bytes. For example, bytes 01 02 00 00 00 00 00 00 give 0x0201 =
    /// 513. Byte 7 lands in the sign bit, so a top byte of 0x80 or more gives a negative value.
    /// </summary>
    public static long ByteToInt64(int idx) {
        return 
            (currentByteArr[idx+0] & 0xFF) |
            (((long)currentByteArr[idx+1] & 0xFF) << 8) |
            (((long)currentByteArr[idx+2] & 0xFF) << 16) | 
            (((long)currentByteArr[idx+3] & 0xFF) << 24) |
            (((long)currentByteArr[idx+4] & 0xFF) << 32) |
            (((long)currentByteArr[idx+5] & 0xFF) << 40) |
            (((long)currentByteArr[idx+6] & 0xFF) << 48) | 
            (((long)currentByteArr[idx+7] & 0xFF) << 56);
    }

    /// <summary>
    /// Returns the part that KeyData places last in the key.
    /// </summary>
    public static string Key3() {
        return "KEY3PART";
    }

    /// <summary>
    /// This is the same little-endian assembly as ByteToInt64, reading from saveData. Its byte
    /// order matches Int64ToByteSaveData, so saved counters read back unchanged.
    /// </summary>
    public static long ByteToInt64SaveData(int idx) {
        return 
            (saveData[idx+0] & 0xFF) |
            (((long)saveData[idx+1] & 0xFF) << 8) |
            (((long)saveData[idx+2] & 0xFF) << 16) | 
            (((long)saveData[idx+3] & 0xFF) << 24) |
            (((long)saveData[idx+4] & 0xFF) << 32) |
            (((long)saveData[idx+5] & 0xFF) << 40) |
            (((long)saveData[idx+6] & 0xFF) << 48) | 
            (((long)saveData[idx+7] & 0xFF) << 56);
    }

    /// <summary>
    /// Writes src as 8 little-endian bytes into currentByteArr at idx and advances idx by 8. The
    /// buffer must have room for all 8 bytes.
    /// </summary>
    public static void Int64ToByte(long src, ref int idx) {
        currentByteArr[idx+0] = (byte)(src & 0xFF); 
        currentByteArr[idx+1] = (byte)((src >> 8) & 0xFF);
        currentByteArr[idx+2] = (byte)((src >> 16) & 0xFF);
        currentByteArr[idx+3] = (byte)((src >> 24) & 0xFF);
        currentByteArr[idx+4] = (byte)((src >> 32) & 0xFF);
        currentByteArr[idx+5] = (byte)((src >> 40) & 0xFF);
        currentByteArr[idx+6] = (byte)((src >> 48) & 0xFF);
        currentByteArr[idx+7] = (byte)((src >> 56) & 0xFF);
        idx += 8;
    }
    /// <summary>
    /// Writes src as 8 little-endian bytes into saveData, low byte first, and advances idx by 8.
    /// For example, 513 becomes 01 02 followed by six zero bytes.
    /// </summary>
    public static void Int64ToByteSaveData(long src, ref int idx) {
        saveData[idx+0] = (byte)(src & 0xFF); 
        saveData[idx+1] = (byte)((src >> 8) & 0xFF);
        saveData[idx+2] = (byte)((src >> 16) & 0xFF);
        saveData[idx+3] = (byte)((src >> 24) & 0xFF);
        saveData[idx+4] = (byte)((src >> 32) & 0xFF);
        saveData[idx+5] = (byte)((src >> 40) & 0xFF);
        saveData[idx+6] = (byte)((src >> 48) & 0xFF);
        saveData[idx+7] = (byte)((src >> 56) & 0xFF);
        idx += 8;
    }
    
    /// <summary>
    /// Little-endian assembly of 4 bytes. For example, 10 00 00 00 gives 16. The fourth byte
    /// shifted by 24 sets the sign, so FF FF FF FF gives -1.
    /// </summary>
    public static int ByteToInt32(int idx) {
        return 
			(currentByteArr[idx+0] & 0xFF) |
			((currentByteArr[idx+1] & 0xFF) << 8) |
			((currentByteArr[idx+2] & 0xFF) << 16) | 
			((currentByteArr[idx+3] & 0xFF) << 24);
    }
	
    /// <summary>
    /// Returns the part that KeyData places second in the key.
    /// </summary>
    public static string Key1() {
        return "KEY1PART";
    }

    /// <summary>
    /// Writes the 4 bytes of src into currentByteArr, low byte first, and advances idx by 4. It is
    /// the inverse of ByteToInt32.
    /// </summary>
    public static void Int32ToByte(int src, ref int idx) {
        currentByteArr[idx+0] = (byte)(src & 0xFF); 
        currentByteArr[idx+1] = (byte)((src >> 8) & 0xFF);
        currentByteArr[idx+2] = (byte)((src >> 16) & 0xFF);
        currentByteArr[idx+3] = (byte)((src >> 24) & 0xFF);
        idx += 4;
    }

    /// <summary>
    /// The two bytes are combined and cast to short. For example, 34 12 gives 0x1234 = 4660, and FF
    /// FF gives -1.
    /// </summary>
    public static short ByteToInt16(int idx) {
        return (short)(
			(currentByteArr[idx+0]&0xFF) |
			 ((currentByteArr[idx+1]&0xFF) << 8));
    }
    
    /// <summary>
    /// Writes the 2 bytes of src into currentByteArr, low byte first, and advances idx by 2. It is
    /// the inverse of ByteToInt16.
    /// </summary>
    public static void Int16ToByte(short src, ref int idx) {
        currentByteArr[idx+0] = (byte)(src & 0xFF); 
        currentByteArr[idx+1] = (byte)((src >> 8) & 0xFF);
        idx += 2;
    }

    /// <summary>
    /// The four parts are joined in numeric order, and the resulting string is the key for every
    /// table asset and for the save file. Encrypt and Decrypt convert it to UTF-8 bytes, and AES
    /// accepts only 16-, 24- or 32-byte keys.
    /// </summary>
    public static string KeyData() {
        return Key0()+Key1()+Key2()+Key3();
    }

    /// <summary>
    /// This key is used only by ClientToServerEncrypt and ServerToClientDecrypt. It is kept
    /// separate from KeyData, so changing one does not affect the other.
    /// </summary>
    public static string KeyDataServer() {
        return "SERVER_KEY_16CHR";
    }
	#endregion
	#region encrypt
    /// <summary>
    /// The method encrypts a byte array with AES in ECB mode with PKCS7 padding and returns the
    /// ciphertext. A new RijndaelManaged is created on each call, with the default 128-bit block
    /// size.
    /// </summary>
    public static byte[] Encrypt(byte[] toEncrypt, string key) {
        // The key string is converted to UTF-8 bytes. The byte count, not the char count, must be
        // a valid AES key size, or setting Key throws CryptographicException.
        byte[] keyArray = encoding.GetBytes(key);
        RijndaelManaged rDel = new RijndaelManaged();
        rDel.Key = keyArray;
        // ECB mode uses no IV, so equal input with the same key always gives equal output. This is
        // why Decrypt needs only the key.
        rDel.Mode = CipherMode.ECB;
        rDel.Padding = PaddingMode.PKCS7;

        ICryptoTransform cTransform = rDel.CreateEncryptor();
        // PKCS7 always adds padding, so the output length is the input length rounded up to the
        // next multiple of 16, plus a full block when the input is already a multiple of 16. For
        // example, 10 bytes give 16, and 3072 give 3088.
        byte[] resultArray = cTransform.TransformFinalBlock(toEncrypt, 0, toEncrypt.Length);
        return resultArray;
    }

    /// <summary>
    /// The method reverses Encrypt with the same mode, padding and key handling. The input length
    /// must be a multiple of 16.
    /// </summary>
    public static byte[] Decrypt(byte[] toDecrypt, string key) {
        byte[] keyArray = encoding.GetBytes(key);
        RijndaelManaged rDel = new RijndaelManaged();
        rDel.Key = keyArray;
        rDel.Mode = CipherMode.ECB;
        rDel.Padding = PaddingMode.PKCS7;

        ICryptoTransform cTransform = rDel.CreateDecryptor();
        // A wrong key or damaged data usually fails the padding check, and TransformFinalBlock
        // then throws CryptographicException instead of returning garbage.
        byte[] resultArray = cTransform.TransformFinalBlock(toDecrypt, 0, toDecrypt.Length);
        return resultArray;
    }


    //part1 : Encrypt by client
    public static string ClientToServerEncrypt(string toEncrypt) 
    { 
		// The string is encrypted with the server key and returned as lowercase hex text.
		// ServerToClientDecrypt is the matching reverse step.
		byte[] keyArray = encoding.GetBytes(KeyDataServer());        
        byte[] toEncryptArray =  encoding.GetBytes(toEncrypt);
        RijndaelManaged rDel = new RijndaelManaged();
        rDel.Key = keyArray;
        rDel.Mode = CipherMode.ECB;
        rDel.Padding = PaddingMode.PKCS7;

		ICryptoTransform cTransform = rDel.CreateEncryptor();
        byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
		string hexString = string.Empty;
        for (int i = 0; i < resultArray.Length; i++)
        {
        	// Each cipher byte becomes two lowercase hex digits. For example, 10 gives "0a" and
        	// 255 gives "ff", so the result is twice as long as the ciphertext.
        	hexString += string.Format("{0:x2}", Convert.ToUInt32(resultArray[i].ToString()));
        }

        return hexString;
    }   
    
    //part2 : Decrypto over server to client
    public static string ServerToClientDecrypt(string hexString)
    {
       // The method turns two hex digits per byte back into ciphertext, decrypts it with the
       // server key and decodes the result as UTF-8.
       byte[] keyArray = encoding.GetBytes(KeyDataServer());

        // An odd length is only logged. The integer division below then drops the last digit, so
        // "0a1" decodes as the single byte 0x0a.
        if ( hexString.Length % 2 != 0)
        {
        	Debug.Log("Convert Hex String Error!!");
        }
		
        byte[] toDecrypt = new  byte[ hexString.Length/2 ];
        
        for ( int i = 0; i < toDecrypt.Length ; ++i)
        {
        	String hexNum = hexString.Substring(i*2, 2);
            // Each pair is parsed as a hex byte, ignoring culture. A pair that is not hex makes
            // byte.Parse throw FormatException.
            toDecrypt[i] = byte.Parse(hexNum, System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture);
        }
        
        RijndaelManaged rDel = new RijndaelManaged();
        rDel.Key = keyArray;
        rDel.Mode = CipherMode.ECB;
        rDel.Padding = PaddingMode.PKCS7;

        ICryptoTransform cTransform = rDel.CreateDecryptor();
        byte[] resultArray = cTransform.TransformFinalBlock(toDecrypt, 0, toDecrypt.Length);
        // The decrypted bytes are read as UTF-8, matching the encoding that ClientToServerEncrypt
        // used for the input.
        return encoding.GetString(resultArray);        
    }    

    // utility ascii to hexstring use here
    public static string ConvertStringToHex(string asciiString)
    {
        // Each char is written as its code in lowercase hex, with at least two digits. For
        // example, "AB" gives "4142".
        string hex = string.Empty;
        foreach (char c in asciiString)
        {
            int tmp = c;
            // Chars above 0xFF produce more than two digits. For example, U+0100 gives "100",
            // which ConvertHexToString cannot split back correctly. Only strings whose chars are
            // all at most 0xFF round-trip.
            hex += string.Format("{0:x2}", Convert.ToUInt32(tmp.ToString()));
        }
        return hex;
    }

    // utility hexstring to ascii use here
    public static string ConvertHexToString(string HexValue)
    {
        // The method consumes the input two hex digits at a time, so "4142" gives "AB". An odd
        // length leaves one digit at the end, and Substring(0, 2) then throws
        // ArgumentOutOfRangeException.
        string StrValue = string.Empty;
        while (HexValue.Length > 0)
        {
            // Each two-digit pair is parsed as base 16 and turned into a single char.
            StrValue += System.Convert.ToChar(System.Convert.ToUInt32(HexValue.Substring(0, 2), 16)).ToString();
            HexValue = HexValue.Substring(2, HexValue.Length - 2);
        }
       return StrValue;
    }
	#endregion
}
