/*
 * Plays missions through host commands and checks the battle from mission choice to landing. It
 * covers each difficulty's locks, what a loaded mission spawns, tilt steering and the boundary
 * fence, weapon ammo and cool-downs, bullet damage, and the HUD, rewards, score and achievements
 * at the end. Battle(row) loads a mission row straight into GameScene with a fixed random seed,
 * while StartMission goes through the menus. Both end after the countdown, so every test begins in
 * flight. Results come from TagMgr's managers, the host's screen dump, the collected log and the
 * server data file.
 */
using System.IO;
using System.Linq;
using AssemblyCSharp;
using com.shephertz.app42.paas.sdk.csharp;
using UnityEngine;
using Xunit;

/// <summary>The battle: mission choice, load, flight, weapons, NPCs, HUD, the end and its rewards.</summary>
public class BattleTests : GameTest
{
	[Fact]
	public void MissionListShowsLocksByDifficultyOffersAStartOnlyForAnOpenPickAndStartsIt()
	{
		StartGame();
		// The same episode screen is dumped on easy and then on difficulty 1, to compare which
		// mission rows are locked.
		string easy = Type("send MainUIMgr Main_GoMissionEp", "click episode0", "screen");
		string hard = Type("send difficulty1 Select", "screen");
		Assert.Contains("mission0: Ground Attack", easy);
		Assert.DoesNotContain("locked0", easy);
		Assert.Contains("locked1: Locked", easy);
		Assert.Contains("start: Start", easy);
		// On difficulty 1 even the first mission is locked, and no start button is offered.
		Assert.Contains("locked0: Locked", hard);
		Assert.DoesNotContain("start: Start", hard);

		// Switching back to easy and starting loads GameScene with mission index 0.
		Type("send difficulty0 Select", "send MainUIMgr MissionInfo_StartMission", "wait 3");
		Assert.Equal("GameScene", Application.loadedLevelName);
		Assert.Equal(0, EpisodeCtl.CurrentMissionIdx());
	}

	[Fact]
	public void BattleLoadsTheMissionsUnitsObjectivesAndItems()
	{
		Battle(0);
		// Row 0 spawns 11 enemy units with kill target groups 20 and -1, and every unit has an
		// icon and a mark.
		Assert.Equal(11, Npcs.npc2.Count);
		Assert.Equal(new[] { 20, -1 }, Npcs.Kill_TgGroup2);
		Assert.True(Npcs.npc2.All(n => n.icon != null && n.mark != null));
		// Exactly two units carry consumable item 0, and the drop manager holds two drops.
		Assert.Equal(new[] { 0, 0 }, Npcs.npc2.Where(n => n.item_ConsumableIdx > -1).Select(n => n.item_ConsumableIdx).OrderBy(i => i));
		Assert.Equal(2, TagMgr.DropItemMgr.dropItem.Count);
		Assert.NotNull(TagMgr.TerrainCtl);
		// The plane starts at x 1000 and 60 m high.
		Assert.Equal(new Vector2(1000, 60), new Vector2(Plane.transform.position.x, Plane.transform.position.y));
	}

	[Fact]
	public void ScoreMissionIconsStandAboveTheirUnitsAndABackingOffUnitTurnsAwayFromThePlayerAhead()
	{
		// Row 9 turns on score mode, and every unit with an icon must have it between 0.1 and 20
		// units away.
		Battle(9);
		Assert.True(Npcs.Score_OnOff);
		Assert.NotEmpty(Npcs.npc2.Where(n => n.icon != null));
		Assert.All(Npcs.npc2.Where(n => n.icon != null), n => Assert.InRange(Vector3.Distance(n.icon.transform.position, n.transform.position), 0.1f, 20f));

		// The unit faces +z with the target 20 ahead along z. After LookInverse its forward z is
		// below -0.9, so it faces almost straight away from the target.
		NPCCtl unit = Npcs.npc2[0];
		unit.transform.rotation = Quaternion.identity;
		unit.LookInverse(unit.transform.position + new Vector3(1, 0, 20), 60);
		Assert.True(unit.transform.forward.z < -0.9f);
	}

	[Fact]
	public void CountdownCalibratesTheTiltWhichSteersWithinTheAltitudeBandAndTheFenceShowsItsWallAndTurnsThePlaneBack()
	{
		// The device is held at this tilt before the countdown, so calibration takes it as level
		// and the pitch reads 0 a second in.
		Engine.Acceleration = new Vector3(0, 0.3f, -1);
		Battle(0);
		Assert.False(TagMgr.GameMgr.isPause);
		Type("wait 1");
		Assert.Equal(0f, Plane.m_vRot.x, 1);

		// From the calibrated hold, this tilt turns the yaw past 20 degrees and noses the plane
		// down, yet it stays 10 to 30 m high.
		Type("tilt 0.2 0.7 -1", "wait 3");
		Assert.True(Plane.m_vRot.y > 20);
		Assert.InRange(Plane.transform.position.y, 10f, 30f); // nose down, held near ground + 20

		Type("tilt 0 0.3 -1"); // level again, flying west at the fence (x = 0)
		// The plane is placed 30 m east of the fence heading west at yaw 270. After 3 s the wall
		// is shown, x stays between -2 and 1, and the plane no longer points west.
		Plane.transform.position = new Vector3(30, 60, 500);
		Plane.m_vRot = new Vector3(0, 270, 0);
		Type("wait 3");
		Assert.True(Plane.hideWall.activeSelf);
		Assert.InRange(Plane.transform.position.x, -2f, 1f); // held at the fence, 24 m past it without
		Assert.True(Plane.transform.forward.x > -0.1f); // turned from west to along it and back in
	}

	[Fact]
	public void WeaponsSpendTheirAmmoWithCoolDownsAndHitsKillNPCs()
	{
		Battle(0);
		Type("send GameUIMgr InGame_GunPress", "wait 1", "send GameUIMgr InGame_GunRelease");
		Assert.InRange(Plane.gunCntCur, 190, 193); // 8 rounds a second, not one a frame

		// One missile leaves 5, and the missile button reports not ready right after firing.
		Type("send GameUIMgr InGame_MissilePress", "send GameUIMgr InGame_MissileRelease");
		Assert.Equal(5, Plane.missileCnt);
		Assert.False(TagMgr.BtnMissile.isReay());
		// The booster sets the speed to exactly 38 while it is held.
		Type("send GameUIMgr InGame_BoosterUpPress");
		Assert.Equal(38f, Plane.speed);
		// Releasing the dummy button spends one dummy, leaving 1, and starts the avoidance time.
		Type("send GameUIMgr InGame_BoosterUpRelease", "send GameUIMgr InGame_DummyRelease");
		Assert.Equal(1, Plane.dummyCnt);
		Assert.True(Plane.isAvoidabilityTime);

		// The table-20 truck is bombed after 4.9 s more of flight. That leaves 3 bombs, the truck
		// dead and the first kill counter at 4.
		NPCCtl truck = Npcs.npc2.First(n => n.tableIndex == 20);
		Type("wait 4.9", "send GameUIMgr InGame_BombPress", "send GameUIMgr InGame_BombRelease", "wait 2");
		Assert.Equal(3, Plane.bombCnt);
		Assert.True(truck.IsState(NPCCtl.STATE.DIE));
		Assert.Equal(4, Npcs.Kill_SucCondition1Cur);
	}

	[Fact]
	public void OwnBulletsDoNotHurtThePlayerButEnemyFireDoesInLevelFlight()
	{
		Battle(0);
		int hp = Plane.hp;
		// A type-0 bullet spawned on the plane does no damage within 0.05 s.
		TagMgr.BulletMgr.Create(0, Plane.transform.position, Quaternion.identity).name = "A";
		Type("wait 0.05");
		Assert.Equal(hp, Plane.hp);

		// A type-1 bullet with subHp 30 takes exactly 30 HP.
		GameObject enemy = TagMgr.BulletMgr.Create(1, Plane.transform.position, Quaternion.identity);
		enemy.GetComponent<BulletCtl>().subHp = 30;
		Type("wait 0.05");
		Assert.Equal(hp - 30, Plane.hp);
		// The HP bar fills to the remaining fraction, for example 70/100 = 0.7 if the plane had
		// 100 HP.
		Assert.Equal((hp - 30) / (float)hp, TagMgr.AirPlaneHP.fBar.fillAmount, 3);

		Type("wait 5"); // level at 60 m over the first group, whose infantry fire
		// Enemy fire must take HP below the value left after the 30-point hit.
		Assert.True(Plane.hp < hp - 30);
	}

	[Fact]
	public void HudShowsTheObjectivesAndClearingStoresRewardsOpensTheNextMissionAndRanksTheScore()
	{
		// Set before the start; the score report checked at the end must not be the not-signed-in
		// line.
		PlayerPrefs.SetInt("authenticated", 1);
		StartMission();
		NPCMgr.InfantryKilled = 44; // six more make the 50 of the first infantry achievement
		// After 6.1 s and one bomb, the HUD shows 04:51 left, 4 of 6 infantry and 1 of 2 trucks,
		// with at least one unit mark lit.
		string hud = Type("wait 6.1", "send GameUIMgr InGame_BombPress", "send GameUIMgr InGame_BombRelease", "wait 2", "screen");
		Assert.Contains("Timer: 04 : 51", hud);
		Assert.Contains("clear1: Infantry destroyed 4/6", hud);
		Assert.Contains("clear2: Trucks destroyed 1/2", hud);
		Assert.Contains(Npcs.npc2, n => n != null && n.mark != null && n.mark.activeSelf);

		// A second bomb 9 s later meets both objectives and shows the landing prompt.
		Type("wait 9", "send GameUIMgr InGame_BombPress", "send GameUIMgr InGame_BombRelease", "wait 2");
		Assert.Contains("label: Mission complete! Touch the screen to land.", Type("screen"));
		// Touching lands: save slots 20, 21 and 32 hold 2, 1 and 1, and at least 10 BP is earned.
		Type("send GameUIMgr InGame_TouchMe", "wait 1");
		Constant c = Constant.Instance;
		Assert.Equal(2, c.saveData1[20]);
		Assert.Equal(1, c.saveData1[21]);
		Assert.Equal(1, c.saveData1[32]);
		Assert.True(c.userBP >= 10);
		// The server file then holds the global rank name and the new BP.
		string server = File.ReadAllText(App42Server.DataFile);
		Assert.Contains("ww1-global-all", server);
		Assert.Contains(c.userBP.ToString(), server);
		Assert.True(TagMgr.Landing.lobby.activeSelf);
		Assert.Contains(log, l => l.StartsWith("GPGS: reports score " + c.userBP + " to ") && !l.EndsWith(": not signed in"));
		// Exactly one achievement report is logged, with the value 2000.
		Assert.Equal(new[] { "GPGS: reports achievement ACHIEVEMENT_ID_INFANTRY_FRESHER 2000" }, log.Where(l => l.StartsWith("GPGS: reports achievement")));

		// Restarting the mission and letting HP reach 0 costs 3 BP and leaves Landing.isComplete
		// false.
		Type("send GameUIMgr Landing_ReStart", "wait 3", "send TouchScreen TouchScreen_CountStart", "wait 4.2");
		int bp = c.userBP;
		Plane.hp = 0;
		Type("wait 4");
		Assert.Equal(bp - 3, c.userBP);
		Assert.False(Landing.isComplete);
	}
}
