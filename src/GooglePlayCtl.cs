/*
 * Handles the Google Play Games buttons and reports player progress through Unity's `Social` API.
 * A successful button sign-in stores the PlayerPrefs key "authenticated" as 1, and `Start` then
 * signs in quietly on later runs. Each button checks the connection through `Constant` and shows
 * popup 23 when offline. When the player is not signed in, a button only starts sign-in and
 * returns, so the real action needs a later press. The static `CheckGoogleAchievement` reads
 * counters from `Constant` and `NPCMgr` and submits the score and each reached achievement tier.
 */
using UnityEngine;
using GooglePlayGames;
using AssemblyCSharp;


public class GooglePlayCtl : MonoBehaviour
{
	/// <summary>
	/// Shared by all instances. `GooglePlayBtn` flips it to show or hide the leaderboard and
	/// achievement buttons, and the other two sign-in callbacks set it to true.
	/// </summary>
	public static bool isOnOff = false;

	public GameObject googlePlayBtn;
	public GameObject googleLeaderboardBtn;
	public GameObject googleAchievementBtn;

	/// <summary>
	/// Awake this instance.
	/// </summary>
	void Awake()
	{
	}

	// Use this for initialization
	void Start()
	{
		// `GetInt` returns 0 for a missing key, so a first run never signs in here; only an
		// earlier successful button sign-in stores 1.
		int authenticated = PlayerPrefs.GetInt("authenticated");	

		if (authenticated == 1) {
			if (!Social.localUser.authenticated) {
				// The result is ignored, so a failed quiet sign-in leaves the stored flag as it
				// was.
				Social.localUser.Authenticate((bool success) => { });
			}
		}
	}

	/// <summary>
	/// Googles the play button.
	/// </summary>
	public void GooglePlayBtn()
	{
		Constant.Instance.CheckConnect();
		if(Constant.Instance.isConnect){
			if(!Social.localUser.authenticated){
            	// Sign-in finishes asynchronously and this press ends at the return below, so the
            	// buttons only toggle on a press made after sign-in succeeds.
            	Social.localUser.Authenticate((bool success) => {
                	if(success){
                    	PlayerPrefs.SetInt("authenticated", 1);
                    	PlayerPrefs.Save();
                	}
            	});
            return;
			}
        	// Example: starting from false, the first press after sign-in shows both buttons and
        	// the next press hides them again.
        	isOnOff = !isOnOff;
        	googleLeaderboardBtn.SetActive(isOnOff);
        	googleAchievementBtn.SetActive(isOnOff);
		}else{
			// Popup 23 is shown by all three buttons whenever `Constant` reports no connection.
			TagMgr.MainUIMgr.CreatePopup(23);
		}	
	}

	/// <summary>
	/// Googles the leaderboard button.
	/// </summary>
	public void GoogleLeaderboardBtn()
	{
		Constant.Instance.CheckConnect();
		if(Constant.Instance.isConnect){
			if(!Social.localUser.authenticated){
	            Social.localUser.Authenticate((bool success) => {
	                if (success){
	                    PlayerPrefs.SetInt("authenticated", 1);
	                    PlayerPrefs.Save();
	                	// This sets `isOnOff` without calling `SetActive`, so the leaderboard and
	                	// achievement buttons keep their current visibility until `GooglePlayBtn`
	                	// flips the flag.
	                	isOnOff = true;
	                }
	            });
	            return;
        	}
        	if(Social.localUser.authenticated){
       			// The leaderboard opens inside the `ReportScore` callback whether or not the
       			// report succeeded, so it appears after the upload attempt ends. Casting
       			// `Social.Active` to `PlayGamesPlatform` gives access to `ShowLeaderboardUI` with
       			// a board id.
       			Social.ReportScore(Constant.Instance.userBP, leaderboard_world_ranking, (bool success) => {
                    			((PlayGamesPlatform)Social.Active).ShowLeaderboardUI(leaderboard_world_ranking);
                });	
			}			
			else{
				Debug.Log("GoogleLeaderboardBtn Not!");
			}
		}else{
			TagMgr.MainUIMgr.CreatePopup(23);
		}
	}

	/// <summary>
	/// Googles the achievement button.
	/// </summary>
	public void GoogleAchievementBtn()
	{
		Constant.Instance.CheckConnect();
		if(Constant.Instance.isConnect){
			// Uses the same sign-in-then-return pattern as the leaderboard button; the achievement
			// list opens only on a press made while already signed in.
			if(!Social.localUser.authenticated){
	            Social.localUser.Authenticate((bool success) => {
	                if (success){
	                    PlayerPrefs.SetInt("authenticated", 1);
	                    PlayerPrefs.Save();
	                	isOnOff = true;
	                }
	            });
	            return;
        	}
        	// The progress shown in this list comes from the reports that `CheckGoogleAchievement`
        	// submits.
        	if(Social.localUser.authenticated)
                Social.ShowAchievementsUI();		
			else
				Debug.Log("GoogleAchievementBtn Not!");
		}else{
			TagMgr.MainUIMgr.CreatePopup(23);
		}
	}
	
	/// <summary>
	/// Achievements
	/// </summary>
	static string achievement_episode_1_clear 			= "ACHIEVEMENT_ID_EPISODE_1_CLEAR";
	/// <summary>
	/// These strings are passed as achievement ids to `Social.ReportProgress` in
	/// `CheckGoogleAchievement`.
	/// </summary>
	static string achievement_episode_2_clear 			= "ACHIEVEMENT_ID_EPISODE_2_CLEAR";
	static string achievement_episode_3_clear 			= "ACHIEVEMENT_ID_EPISODE_3_CLEAR";
	static string achievement_starpoaint_1000			= "ACHIEVEMENT_ID_STARPOINT_1000";
	static string achievement_starpoaint_10000			= "ACHIEVEMENT_ID_STARPOINT_10000";
	static string achievement_starpoaint_50000			= "ACHIEVEMENT_ID_STARPOINT_50000";

	/// <summary>
	/// The point values in these trailing comments match the progress numbers passed for each tier.
	/// The kill counts that unlock a tier are separate thresholds inside `CheckGoogleAchievement`.
	/// </summary>
	static string achievement_infantry_bonus__fresher 	= "ACHIEVEMENT_ID_INFANTRY_FRESHER"; // 2000 p, Fresher
	static string achievement_infantry_bonus__commonness= "ACHIEVEMENT_ID_INFANTRY_COMMONNESS"; // 5000 p, Commonness
	static string achievement_infantry_bonus__practiced = "ACHIEVEMENT_ID_INFANTRY_PRACTICED"; // 10000 p, Practiced
	static string achievement_infantry_bonus__expert 	= "ACHIEVEMENT_ID_INFANTRY_EXPERT"; // 20000 p, Expert
	static string achievement_infantry_bonus__artisan 	= "ACHIEVEMENT_ID_INFANTRY_ARTISAN"; // 50000 p, Artisan
	static string achievement_infantry_bonus__master 	= "ACHIEVEMENT_ID_INFANTRY_MASTER"; // 100000 p, Master

	static string achievement_planes_destroy__fresher 	= "ACHIEVEMENT_ID_PLANES_FRESHER"; // 2000 p, Fresher
	static string achievement_planes_destroy__commonness= "ACHIEVEMENT_ID_PLANES_COMMONNESS"; // 5000 p, Commonness
	static string achievement_planes_destroy__practiced = "ACHIEVEMENT_ID_PLANES_PRACTICED"; // 10000 p, Practiced
	static string achievement_planes_destroy__expert 	= "ACHIEVEMENT_ID_PLANES_EXPERT"; // 20000 p, Expert
	static string achievement_planes_destroy__artisan 	= "ACHIEVEMENT_ID_PLANES_ARTISAN"; // 50000 p, Artisan
	static string achievement_planes_destroy__master 	= "ACHIEVEMENT_ID_PLANES_MASTER"; // 100000 p, Master

	static string achievement_tank_destroy__fresher 	= "ACHIEVEMENT_ID_TANK_FRESHER"; // 2000 p, Fresher
	static string achievement_tank_destroy__commonness= "ACHIEVEMENT_ID_TANK_COMMONNESS"; // 5000 p, Commonness
	static string achievement_tank_destroy__practiced = "ACHIEVEMENT_ID_TANK_PRACTICED"; // 10000 p, Practiced
	static string achievement_tank_destroy__expert 		= "ACHIEVEMENT_ID_TANK_EXPERT"; // 20000 p, Expert
	static string achievement_tank_destroy__artisan 	= "ACHIEVEMENT_ID_TANK_ARTISAN"; // 50000 p, Artisan
	static string achievement_tank_destroy__master 		= "ACHIEVEMENT_ID_TANK_MASTER"; // 100000 p, Master

	static string achievement_building_destroy__fresher 	= "ACHIEVEMENT_ID_BUILDING_FRESHER"; // 2000 p, Fresher
	static string achievement_building_destroy__commonness= "ACHIEVEMENT_ID_BUILDING_COMMONNESS"; // 5000 p, Commonness
	static string achievement_building_destroy__practiced = "ACHIEVEMENT_ID_BUILDING_PRACTICED"; // 10000 p, Practiced
	static string achievement_building_destroy__expert 	= "ACHIEVEMENT_ID_BUILDING_EXPERT"; // 20000 p, Expert
	static string achievement_building_destroy__artisan 	= "ACHIEVEMENT_ID_BUILDING_ARTISAN"; // 50000 p, Artisan
	static string achievement_building_destroy__master 	= "ACHIEVEMENT_ID_BUILDING_MASTER"; // 100000 p, Master
		
	/// <summary>
	/// Leaderboards
	/// </summary>
	static string leaderboard_world_ranking = "LEADERBOARD_ID_WORLD_RANKING";

	/// <summary>
	/// Checks the google achievement.
	/// </summary>
	public static void CheckGoogleAchievement()
	{
		// Does nothing when not signed in. The counters are read fresh on every call, so a later
		// call after sign-in still reports the full totals.
		if(Social.localUser.authenticated){
			// Submits the current `userBP` to the world ranking on every call, ignoring the
			// result, before any achievement is checked.
			Social.ReportScore(Constant.Instance.userBP, leaderboard_world_ranking, (bool success) => { });
			// An episode counts as cleared when its index (0, 1 or 2) equals 1 in either
			// `saveData1` or `saveData2`. For example, `saveData2[1] == 1` alone reports episode
			// 2.
			if(Constant.Instance.saveData1[0] == 1 || Constant.Instance.saveData2[0] == 1)
				Social.ReportProgress(achievement_episode_1_clear, 100000, (bool success) => { });
			if(Constant.Instance.saveData1[1] == 1 || Constant.Instance.saveData2[1] == 1)
				Social.ReportProgress(achievement_episode_2_clear, 100000, (bool success) => { });
			if(Constant.Instance.saveData1[2] == 1 || Constant.Instance.saveData2[2] == 1)
				Social.ReportProgress(achievement_episode_3_clear, 100000, (bool success) => { });

			// The tiers are independent ifs rather than else-ifs, so a high total also reports
			// every lower tier. A `userBP` of 12000 reports the 10000 and 1000 achievements but
			// not 50000.
			if(Constant.Instance.userBP >= 50000)
				Social.ReportProgress(achievement_starpoaint_50000, 50000, (bool success) => { });
			if(Constant.Instance.userBP >= 10000)
				Social.ReportProgress(achievement_starpoaint_10000, 10000, (bool success) => { });
			if(Constant.Instance.userBP >= 1000)
				Social.ReportProgress(achievement_starpoaint_1000, 1000, (bool success) => { });
			// Kill tiers use thresholds of 50, 300, 500, 1000, 5000 and 10000 and pass progress
			// values of 2000 to 100000. For example, `InfantryKilled` at 600 reports practiced
			// (10000), commonness (5000) and fresher (2000).
			if(NPCMgr.InfantryKilled >= 10000)
				Social.ReportProgress(achievement_infantry_bonus__master, 100000, (bool success) => { });
			if(NPCMgr.InfantryKilled >= 5000)
				Social.ReportProgress(achievement_infantry_bonus__artisan, 50000, (bool success) => { });
			if(NPCMgr.InfantryKilled >= 1000)
				Social.ReportProgress(achievement_infantry_bonus__expert, 20000, (bool success) => { });
			if(NPCMgr.InfantryKilled >= 500)
				Social.ReportProgress(achievement_infantry_bonus__practiced, 10000, (bool success) => { });
			if(NPCMgr.InfantryKilled >= 300)
				Social.ReportProgress(achievement_infantry_bonus__commonness, 5000, (bool success) => { });
			if(NPCMgr.InfantryKilled >= 50)
				Social.ReportProgress(achievement_infantry_bonus__fresher, 2000, (bool success) => { });
			// Aircraft tiers repeat the infantry thresholds and progress values, using
			// `AircraftsDestroyed`.
			if(NPCMgr.AircraftsDestroyed >= 10000)
				Social.ReportProgress(achievement_planes_destroy__master, 100000, (bool success) => { });
			if(NPCMgr.AircraftsDestroyed >= 5000)
				Social.ReportProgress(achievement_planes_destroy__artisan, 50000, (bool success) => { });
			if(NPCMgr.AircraftsDestroyed >= 1000)
				Social.ReportProgress(achievement_planes_destroy__expert, 20000, (bool success) => { });
			if(NPCMgr.AircraftsDestroyed >= 500)
				Social.ReportProgress(achievement_planes_destroy__practiced, 10000, (bool success) => { });
			if(NPCMgr.AircraftsDestroyed >= 300)
				Social.ReportProgress(achievement_planes_destroy__commonness, 5000, (bool success) => { });
			if(NPCMgr.AircraftsDestroyed >= 50)
				Social.ReportProgress(achievement_planes_destroy__fresher, 2000, (bool success) => { });
			// `VehiclesDestroyed` feeds the tank ids with the same thresholds.
			if(NPCMgr.VehiclesDestroyed >= 10000)
				Social.ReportProgress(achievement_tank_destroy__master, 100000, (bool success) => { });
			if(NPCMgr.VehiclesDestroyed >= 5000)
				Social.ReportProgress(achievement_tank_destroy__artisan, 50000, (bool success) => { });
			if(NPCMgr.VehiclesDestroyed >= 1000)
				Social.ReportProgress(achievement_tank_destroy__expert, 20000, (bool success) => { });
			if(NPCMgr.VehiclesDestroyed >= 500)
				Social.ReportProgress(achievement_tank_destroy__practiced, 10000, (bool success) => { });
			if(NPCMgr.VehiclesDestroyed >= 300)
				Social.ReportProgress(achievement_tank_destroy__commonness, 5000, (bool success) => { });
			if(NPCMgr.VehiclesDestroyed >= 50)
				Social.ReportProgress(achievement_tank_destroy__fresher, 2000, (bool success) => { });
			// `BuildingsDestroyed` feeds the building ids. For example, 49 buildings reports no
			// building tier, and 50 reports fresher.
			if(NPCMgr.BuildingsDestroyed >= 10000)
				Social.ReportProgress(achievement_building_destroy__master, 100000, (bool success) => { });
			if(NPCMgr.BuildingsDestroyed >= 5000)
				Social.ReportProgress(achievement_building_destroy__artisan, 50000, (bool success) => { });
			if(NPCMgr.BuildingsDestroyed >= 1000)
				Social.ReportProgress(achievement_building_destroy__expert, 20000, (bool success) => { });
			if(NPCMgr.BuildingsDestroyed >= 500)
				Social.ReportProgress(achievement_building_destroy__practiced, 10000, (bool success) => { });
			if(NPCMgr.BuildingsDestroyed >= 300)
				Social.ReportProgress(achievement_building_destroy__commonness, 5000, (bool success) => { });
			if(NPCMgr.BuildingsDestroyed >= 50)
				Social.ReportProgress(achievement_building_destroy__fresher, 2000, (bool success) => { });
		}
	}

}
