using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine stand-in is one static world: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Base of the tests: a fresh engine with its data folder in a new temporary directory.
/// </summary>
public abstract class GameTest : IDisposable
{
	protected readonly string dataPath = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));

	protected GameTest()
	{
		Engine.PersistentDataPath = dataPath;
		Restart();
		// A device with the stand-ins' defaults, as at a fresh start of the app.
		AndroidDevice.MobileCountryCode = "310";
		AndroidDevice.Online = true;
		com.shephertz.app42.paas.sdk.csharp.App42Server.AppVersion = 10;
		GooglePlayGames.PlayGamesPlatform.Instance.SignOut();
		GooglePlayGames.PlayGamesPlatform.SavedGames.Clear();
		GooglePlayCtl.isOnOff = false;
		// The game's own statics, as a new start of the app has them.
		foreach (FieldInfo f in typeof(TagMgr).GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static))
			if (typeof(UnityEngine.Object).IsAssignableFrom(f.FieldType))
				f.SetValue(null, null);
		WaitPopup.state = WaitPopup.STATE.None;
		MainUIMgr.state = MainUIMgr.STATE.Main;
		MainUIMgr.isTutorial = CustomOnClick.isCustomMission = false;
		Landing.isComplete = true;
		LoadingMgr.sceneName = LoadingMgr.SCENE_GAME;
		EpisodeCtl.selectIdx = MissionInfoCtl.mSelectIdx = DifficultyBtn.DifficultyLevel = MainPivot.selectIdx = StoreCtl.selectidx = 0;
		System.Array.Clear(EpisodeCtl.missionIdx);
		NPCMgr.InfantryKilled = NPCMgr.AircraftsDestroyed = NPCMgr.VehiclesDestroyed = NPCMgr.BuildingsDestroyed = 0;
		TableMgr.saveData = null;
		TableMgr.language = TableMgr.Language.Korean;
		TableMgr.vivration = TableMgr.bgm = TableMgr.soundEffect = TableMgr.graphicsSetUp = 1;
		Engine.Log = log.Add;
	}

	protected static NPCMgr Npcs => TagMgr.NPCMgr;
	protected static AirplaneCtl Plane => TagMgr.AirplaneCtl;

	/// <summary>The ids of the popups on screen.</summary>
	protected static int[] Popups()
	{
		return Engine.AllGameObjects.Select(g => g.GetComponent<Popup>()).Where(p => p != null).Select(p => p.idx).ToArray();
	}

	/// <summary>Debug.Log lines and the stand-ins' logs of this test.</summary>
	protected readonly List<string> log = new List<string>();

	/// <summary>The app ends: the engine is cleared and the next start builds a new profile from the saved data.</summary>
	protected static void Restart()
	{
		Engine.Reset();
		typeof(AssemblyCSharp.Constant).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
	}

	/// <summary>Starts the game from its first scene (or the one named, as the host's argument does) and runs it for a while.</summary>
	protected void StartGame(float seconds = 4, string scene = "LoginUIScene")
	{
		Scenes.RegisterAll();
		Application.LoadLevel(scene);
		Engine.Run(seconds);
	}

	/// <summary>Episode 1, easy, first mission, chosen in the menu and started; then the countdown.</summary>
	protected void StartMission()
	{
		StartGame();
		Type("send MainUIMgr Main_GoMissionEp", "click episode0", "send difficulty0 Select", "send MainUIMgr MissionInfo_StartMission", "wait 3",
			"send TouchScreen TouchScreen_CountStart", "wait 4.2");
	}

	/// <summary>From the menu, mission row loaded straight into GameScene; then the countdown.</summary>
	protected void Battle(int row)
	{
		StartGame();
		MainUIMgr.isTutorial = false;
		MissionInfoCtl.mSelectIdx = DifficultyBtn.DifficultyLevel = MainPivot.selectIdx = 0;
		EpisodeCtl.missionIdx[0] = row;
		UnityEngine.Random.InitState(1);
		Scenes.RegisterAll();
		Application.LoadLevel("GameScene");
		Type("wait 1", "send TouchScreen TouchScreen_CountStart", "wait 4.2");
	}

	/// <summary>Runs typed host commands; returns what they printed (screen).</summary>
	protected string Type(params string[] commands)
	{
		StringWriter output = new StringWriter();
		foreach (string c in commands)
			Program.Run(c, output);
		return output.ToString();
	}

	public void Dispose()
	{
		Engine.Log = Console.WriteLine;
		Engine.Reset();
		if (Directory.Exists(dataPath))
			Directory.Delete(dataPath, true);
	}
}
