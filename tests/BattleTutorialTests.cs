/*
 * Checks missions entered outside the normal mission list: the two camp tutorials, the custom
 * missions that charge an M fee, and an escort mission cleared in battle. Tests type host commands
 * and advance time with waits. They read tutorial progress and objective counters from NPCMgr,
 * balances from Constant, and popups, the log and the server data file from the fixture.
 */
using System.IO;
using System.Linq;
using AssemblyCSharp;
using com.shephertz.app42.paas.sdk.csharp;
using UnityEngine;
using Xunit;

/// <summary>The tutorial and the custom missions from the start; an escort mission cleared.</summary>
public class BattleTutorialTests : GameTest
{
	[Fact]
	public void TutorialTipsFollowTheCheckpointsShotDownAndItsLandingGivesTheFixedReward()
	{
		StartGame();
		// Choosing the Central Powers at first start loads the A tutorial, at mission index 181.
		Type("send campChoice SelectTheCentralPowers", "send campChoice SelectCampChoice", "wait 3");
		Assert.Equal("GameScene_A_Tutorial", Application.loadedLevelName);
		Assert.Equal(181, EpisodeCtl.CurrentMissionIdx());
		Assert.Contains("textIdx98: Tilt your device to steer.", Type("send TouchScreen TouchScreen_CountStart", "wait 4.2", "screen"));

		// After the first tip is touched and the gun held for 2 s, move checkpoint 1 is reached
		// and tip 101 freezes time at 0.
		Type("send Tutorial TouchTutorial", "send GameUIMgr InGame_GunPress", "wait 2");
		Assert.Equal(1, Npcs.Move_SucConditionCur);
		Assert.Contains("textIdx101", Type("screen"));
		Assert.Equal(0f, Time.timeScale);
		// A mouse click resumes, and two more seconds bring the checkpoint count to 5 with tip
		// 117.
		Type("key Mouse0", "wait 2");
		Assert.Equal(5, Npcs.Move_SucConditionCur);
		Assert.Contains("textIdx117", Type("screen"));
		// Another click moves on to tip 118 while the landing panel is still hidden.
		Assert.Contains("textIdx118", Type("key Mouse0", "screen"));
		Assert.False(TagMgr.GameUIMgr.landing.activeSelf);

		// The last click and wait reach checkpoint 7 and the landing, which leaves 1 BP and 1500
		// M.
		Type("key Mouse0", "wait 2");
		Assert.Equal(7, Npcs.Move_SucConditionCur);
		Assert.True(TagMgr.GameUIMgr.landing.activeSelf);
		Assert.Equal(new[] { 1, 1500 }, new[] { Constant.Instance.userBP, Constant.Instance.userM });

		// Restart reloads the same tutorial. Going to the menu, choosing the Allies and starting
		// the tutorial then loads the C tutorial at index 180.
		Type("send GameUIMgr Landing_ReStart", "wait 3");
		Assert.Equal("GameScene_A_Tutorial", Application.loadedLevelName);
		Type("send GameUIMgr InGame_Pause", "send GameUIMgr Pause_MainMenu", "wait 3", "send MainUIMgr Main_GoCampChoice", "send campChoice SelectTheAllies",
			"send campChoice SelectCampChoice", "wait 1", "send MainUIMgr Statr_GameScene_Tutorial", "wait 3");
		Assert.Equal("GameScene_C_Tutorial", Application.loadedLevelName);
		Assert.Equal(180, EpisodeCtl.CurrentMissionIdx());
	}

	[Fact]
	public void CustomMissionsShowFeeAndRewardTakeTheFeeAndAClearPaysTheReward()
	{
		StartGame();
		// Carriage returns are stripped so each mission's block of fee, start button and reward
		// compares with plain newlines; fees show as negative M.
		string list = Type("send MainUIMgr MissionEp_GoCustomMission", "screen");
		Assert.Contains("title: Convoy Raid\nAccessFee_M: -300\nMission_Start: Start\nClearRewardM1: 1,500", list.Replace("\r", ""));
		Assert.Contains("title: Sky Patrol\nAccessFee_M: -1,000\nMission_Start: Start\nClearRewardG1: 5", list.Replace("\r", ""));

		// Starting mission_02 at the fresh balance opens popup 1.
		Type("send mission_02(Clone) MissionStart");
		Assert.Contains(1, Popups());
		// A balance equal to the fee pays it.
		Constant c = Constant.Instance;
		c.userM = 300;
		// Paying mission_01's 300 M leaves 0 both locally and on the server, and loads GameScene
		// with mission index 36.
		Type("send Popup(Clone) PopupOK", "send mission_01(Clone) MissionStart", "wait 3");
		Assert.Equal(0, c.userM);
		Assert.Contains("\\\"m\\\":\\\"0\\\"", File.ReadAllText(App42Server.DataFile));
		Assert.Equal("GameScene", Application.loadedLevelName);
		Assert.Equal(36, EpisodeCtl.CurrentMissionIdx());

		// Two bombing runs clear the mission, and the touch then lands the plane.
		Type("send TouchScreen TouchScreen_CountStart", "wait 10.3", "send GameUIMgr InGame_BombPress", "send GameUIMgr InGame_BombRelease", "wait 11",
			"send GameUIMgr InGame_BombPress", "send GameUIMgr InGame_BombRelease", "wait 2", "send GameUIMgr InGame_TouchMe", "wait 1");
		// The landing shows the 1,500 reward. Final M is that reward plus the mission score and
		// the collected M, minus the plane's cost.
		Assert.Equal("1,500", TagMgr.Landing.mission.text);
		Assert.Equal(1500 + Npcs.DScore + TagMgr.DropItemMgr.Mmoney - TagMgr.AirplaneCtl.GetCost(), c.userM);
		// Exactly one AdMob interstitial is shown after the landing.
		Assert.Single(log, l => l.StartsWith("AdMob: interstitial shown "));
	}

	[Fact]
	public void EscortedTrucksDriveOnOnceTheEnemyIsBombedAndTheirArrivalClearsTheMission()
	{
		Battle(6);
		// In row 6, the escorted trucks are the friendly units with table index 3.
		NPCCtl[] trucks = Npcs.npc1.Where(n => n.tableIndex == 3).ToArray();
		Type("wait 15.3");
		// By 15.3 s an enemy has picked a target and at least one truck is below its table HP.
		Assert.Contains(Npcs.npc2, n => n.npcTarget != null || n.airplaneTarget != null);
		Assert.Contains(trucks, t => t.hp < TableMgr.npc[3].HP);
		// One bombing run leaves every enemy destroyed or at 0 HP or below.
		Type("send GameUIMgr InGame_BombPress", "send GameUIMgr InGame_BombRelease", "wait 2");
		Assert.All(Npcs.npc2, n => Assert.True(n == null || n.hp <= 0));
		// Fifty-two seconds later every truck has reached MOVE_OK and the protect counter is 2.
		Type("wait 52");
		Assert.All(Npcs.npc1, t => Assert.True(t.IsState(NPCCtl.STATE.MOVE_OK)));
		Assert.Equal(2, Npcs.Protect_SucCondition1Cur);
		// Touching lands the plane, completes the mission and opens the lobby panel.
		Type("send GameUIMgr InGame_TouchMe", "wait 1");
		Assert.True(Landing.isComplete);
		Assert.True(TagMgr.Landing.lobby.activeSelf);
	}
}
