using System;
using System.Collections.Generic;
using System.IO;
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
		Engine.Reset();
		// A new player profile on a device with the stand-ins' defaults, as at a fresh start of the app.
		typeof(AssemblyCSharp.Constant).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		AndroidDevice.MobileCountryCode = "310";
		AndroidDevice.Online = true;
		com.shephertz.app42.paas.sdk.csharp.App42Server.AppVersion = 10;
		GooglePlayGames.PlayGamesPlatform.Instance.SignOut();
		GooglePlayGames.PlayGamesPlatform.Scores.Clear();
		GooglePlayGames.PlayGamesPlatform.Achievements.Clear();
		WaitPopup.state = WaitPopup.STATE.None;
		MainUIMgr.state = MainUIMgr.STATE.Main;
		Engine.Log = log.Add;
	}

	/// <summary>Debug.Log lines and the stand-ins' logs of this test.</summary>
	protected readonly List<string> log = new List<string>();

	/// <summary>Starts the game from its first scene, as the host does, and runs it for a while.</summary>
	protected void StartGame(float seconds = 4)
	{
		Scenes.RegisterAll();
		Application.LoadLevel("LoginUIScene");
		Engine.Run(seconds);
	}

	/// <summary>Episode 1, easy, first mission, chosen in the menu and started; then the countdown.</summary>
	protected void StartMission()
	{
		StartGame();
		Type("send MainUIMgr Main_GoMissionEp", "click episode0", "send difficulty0 Select", "send MainUIMgr MissionInfo_StartMission", "wait 3",
			"send TouchScreen TouchScreen_CountStart", "wait 4.2");
	}

	/// <summary>Mission row loaded straight into GameScene, as the host's GameScene start does; then the countdown.</summary>
	protected void Battle(int row)
	{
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
