/*
 * Drives the lobby from a fresh start and checks options, the nickname, cloud backup and restore,
 * the three ranking views, the Google Play buttons, the share and market links and the push token.
 * Server-side effects are read by parsing App42Server's data file with System.Text.Json. Device
 * and service calls are read from the log lines the fixture collects. Several tests then turn
 * AndroidDevice.Online off to check that a network action shows popup 23.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using AssemblyCSharp;
using com.shephertz.app42.paas.sdk.csharp;
using SimpleJSON;
using UnityEngine;
using Xunit;

/// <summary>The lobby's options, profile, cloud backup, ranking, Google Play, links and push, from the start.</summary>
public class MenuProfileTests : GameTest
{
	/// <summary>
	/// Parses the whole server data file as one JSON object; callers index it by collection names
	/// such as Docs and Devices.
	/// </summary>
	static JsonObject ServerData()
	{
		return JsonNode.Parse(File.ReadAllText(App42Server.DataFile)).AsObject();
	}

	[Fact]
	public void OptionsStepLanguagesAndAreReadBackAtTheNextStart()
	{
		StartGame(3);
		Type("send MainUIMgr Main_GoOption");
		List<string> names = new List<string>();
		// Fifteen presses give fifteen distinct labels, the fifteenth being English, so the
		// language list cycles through at least fifteen entries.
		for (int i = 0; i < 15; i++)
			names.Add(Type("send option Language", "screen").Split('\n').First(l => l.StartsWith("LanguageLab:")));
		Assert.Equal(15, names.Distinct().Count());
		Assert.Equal("LanguageLab: English", names[14]);
		// One more press moves on to Español; BGM, vibration, low graphics and sign-out are then
		// toggled in the same batch.
		string shown = Type("send option Language", "send option BGM", "send option Vivration", "send option GraphicsSetUpLow",
			"send option SingInOut", "wait 0.1", "screen");
		Assert.Contains("LanguageLab: Español", shown);
		Assert.Contains("BGMLab: Off", shown);
		Assert.Contains("signOut: Sign out", shown);
		// Toggling sign-in again flips the label back.
		Assert.Contains("signIn: Sign in", Type("send option SingInOut", "wait 0.1", "screen"));
		Type("send MainUIMgr Option_GoMain");

		// The option statics are put back to the fixture defaults before starting again. The
		// values asserted afterwards can therefore only come from what the game stored: BGM 0,
		// vibration 0, graphics 2 and Spanish.
		Engine.Reset();
		TableMgr.bgm = TableMgr.vivration = TableMgr.graphicsSetUp = 1;
		TableMgr.language = TableMgr.Language.Korean;
		StartGame(3);
		Assert.Equal(new[] { 0, 0, 2 }, new[] { TableMgr.bgm, TableMgr.vivration, TableMgr.graphicsSetUp });
		Assert.Equal(TableMgr.Language.Spanish, TableMgr.language);
	}

	[Fact]
	public void NicknameIsStoredOnTheServerAndNeedsTheNetwork()
	{
		StartGame(3);
		string shown = Type("send MainUIMgr Main_GoProfile", "send Profile ChangeNickName", "send nickInput OnInput  Ace Pilot ",
			"send Profile UpdateNicknameToServer", "wait 0.1", "screen");
		Assert.Contains("uid: " + Engine.DeviceUniqueIdentifier, shown);
		Assert.Contains("nickName: Ace Pilot", shown);
		Assert.Contains("infantryKilled: 0", shown);
		// A successful update shows popup 16.
		Assert.Equal(new[] { 16 }, Popups());
		// The Users document is stored as a JSON string inside the data file, so it is parsed a
		// second time to reach its nick field.
		string doc = ServerData()["Docs"]["WW1DB/Users"][0]["Json"].GetValue<string>();
		Assert.Equal("Ace Pilot", JsonNode.Parse(doc)["nick"].GetValue<string>());

		// Offline, opening the nickname change shows popup 23.
		AndroidDevice.Online = false;
		Type("send Popup(Clone) PopupOK", "wait 0.1", "send Profile ChangeNickName");
		Assert.Equal(new[] { 23 }, Popups());
	}

	[Fact]
	public void CloudBackupRestoresProgressAndCountersAndAMissingOneShowsPopup14()
	{
		StartGame(3);
		// Progress is copied first so it can be compared after the import that finds no backup.
		byte[] progress = (byte[])Constant.Instance.saveData1.Clone();
		Type("send MainUIMgr Main_GoProfile", "send Profile ImportBackupData", "wait 0.1", "send Profile ImportBackupData", "wait 5");
		// The wait popup's spinner still turns 2 degrees a frame.
		Transform bar = Engine.AllGameObjects.Select(g => g.GetComponent<WaitPopup>()).Single(w => w != null).loadingBar;
		// The wait popup's spinner is timed over one 0.0167 s step.
		float angle = bar.localEulerAngles.z;
		Type("wait 0.0167");
		// Taking the difference modulo 360 handles a wrap past 0, for example 359 to 1 gives (1 -
		// 359 + 360) % 360 = 2.
		Assert.Equal(2f, (bar.localEulerAngles.z - angle + 360f) % 360f, 2);
		// With no backup saved, the import ends in popup 14 after 11 s more.
		Type("wait 11");
		Assert.Equal(new[] { 14 }, Popups());
		// Moving on to the tutorial loads the scene LoadingMgr names, and saveData1 still equals
		// the copy.
		Type("send Popup(Clone) PopupOK", "send MainUIMgr Statr_GameScene_Tutorial", "wait 3");
		Assert.Equal(LoadingMgr.sceneName, Application.loadedLevelName);
		Assert.Equal(progress, Constant.Instance.saveData1);

		// Restart drops the Constant instance, so the next start builds the profile again from
		// saved data.
		Restart();
		StartGame(3);
		Type("send MainUIMgr Main_GoProfile");

		// The changed slot and a counter of 1234 are backed up. That shows popup 12 and logs a
		// GPGS commit of the save file.
		Constant.Instance.saveData1[21] = 2;
		NPCMgr.InfantryKilled = 1234;
		Type("send Profile BackupDataToServer", "wait 0.1");
		Assert.Equal(new[] { 12 }, Popups());
		Assert.Contains("GPGS: saved game " + Constant.Instance.GET_SERVER_SAVE_FILENAME() + " committed (3088 bytes)", log);

		// Both values are cleared locally. Importing then shows popup 15 and brings back slot 21 =
		// 2 and the counter, formatted as 1,234.
		Constant.Instance.saveData1[21] = 0;
		NPCMgr.InfantryKilled = 0;
		string shown = Type("send Popup(Clone) PopupOK", "send Profile ImportBackupData", "wait 0.1", "screen");
		Assert.Equal(new[] { 15 }, Popups());
		Assert.Equal(2, Constant.Instance.saveData1[21]);
		Assert.Contains("infantryKilled: 1,234", shown);
	}

	/// <summary>A finished battle's score, as Landing sends it.</summary>
	static void RankUpdate(string user, int score, string country)
	{
		// The body pairs the global rank name with the user's score, and the nation rank name with
		// the country.
		JSONClass body = new JSONClass();
		body.Add("rankName", "ww1-global-all");
		body.Add("userName", user);
		body.Add("score", score);
		body.Add("rankNameNation", "ww1-nation-rank");
		body.Add("userNameNation", country);
		// Runs the RankUpdate custom code on the server, so the scores exist before the ranking
		// screen asks for them.
		new ServiceAPI("", "").BuildCustomCodeService().RunJavaCode("RankUpdate", body, new CustomCodeResponse());
	}

	[Fact]
	public void RankingListsWorldNationsAndOwnCountryWithOwnRanks()
	{
		StartGame(3);
		// Four scores are posted: the player's 700 falls between 900 and 500, and the player
		// shares the US with Ace.
		RankUpdate("Baron", 900, "DE");
		RankUpdate("Ace", 500, "US");
		RankUpdate(Constant.Instance.userName, 700, "US");
		RankUpdate("Eagle", 100, "FR");

		Type("send MainUIMgr Main_GoRank", "wait 0.1");
		List<RankOnClick> world = TagMgr.RankingCtl.rankOnClick;
		// The world list is ordered by score, the player's row reads player and own rank is 2.
		Assert.Equal(new[] { "Baron", "player", "Ace", "Eagle" }, world.Take(4).Select(r => r.name.text));
		Assert.Equal("700", world[1].score.text);
		Assert.Equal(new[] { "2", "700" }, new[] { TagMgr.RankingCtl.myRank.text, TagMgr.RankingCtl.myScore.text });

		Type("send MainUIMgr Rank_GoNationRank", "wait 0.1");
		// Scores are summed per country: US has 500 + 700 = 1,200, above DE's 900 and FR's 100, so
		// the player's nation ranks 1.
		Assert.Equal(new[] { "US", "DE", "FR" }, TagMgr.RankingNationCtl.name.Select(l => l.text));
		Assert.Equal(new[] { "1", "1,200" }, new[] { TagMgr.RankingNationCtl.myRank.text, TagMgr.RankingNationCtl.myScore.text });

		Type("send MainUIMgr Rank_GoNationMyRank", "wait 0.1");
		// The own-country list holds only US players, with the player above Ace and ranked 1.
		Assert.Equal(new[] { "player", "Ace" }, TagMgr.RankingNationMyCtl.rankOnClick.Take(2).Select(r => r.name.text));
		Assert.Equal("1", TagMgr.RankingNationMyCtl.myRank.text);

		// Offline, asking for the world ranking shows popup 23.
		AndroidDevice.Online = false;
		Type("wait 0.1", "send MainUIMgr Rank_GoAllRank");
		Assert.Equal(new[] { 23 }, Popups());
	}

	[Fact]
	public void GooglePlaySignInShowsTheBoardAndAchievementButtons()
	{
		StartGame(3);
		GooglePlayCtl play = TagMgr.MainUIMgr.main.GetComponent<GooglePlayCtl>();
		Constant.Instance.userBP = 321;
		// The Google Play button is sent twice with a wait between, after which both the
		// leaderboard and the achievement buttons are shown.
		Type("send main GooglePlayBtn", "wait 0.1", "send main GooglePlayBtn");
		Assert.True(play.googleLeaderboardBtn.activeSelf && play.googleAchievementBtn.activeSelf);
		Type("send main GoogleLeaderboardBtn", "wait 0.1", "send main GoogleAchievementBtn");
		// Exactly one score report, of the 321 BP, is logged. The leaderboard id after "to " is
		// cut out and must match the one the leaderboard is shown for.
		string board = Assert.Single(log, l => l.StartsWith("GPGS: reports score ")).Substring("GPGS: reports score ".Length);
		Assert.StartsWith("321 to ", board);
		board = board.Substring("321 to ".Length);
		Assert.Equal(new[] { "GPGS: shows leaderboard " + board, "GPGS: shows achievements" }, log.Where(l => l.StartsWith("GPGS: shows ")));
	}

	[Fact]
	public void ShareLinksAndRatingReachTheDevice()
	{
		StartGame(3);
		// The lobby buttons log the share intent with the store URL, then the developer site, the
		// market and Facebook with UI text 102.
		Type("send MainUIMgr GoShare", "send Popup(Clone) PopupOK", "send MainUIMgr Main_GoCallHome", "send MainUIMgr Main_GoCallMarket",
			"send MainUIMgr GoFacebook");
		// Popup 21 is created directly and confirmed, so its store link is the fifth opening.
		TagMgr.MainUIMgr.CreatePopup(21);
		Type("send Popup(Clone) PopupOK");
		string[] opened = log.Where(l => l.StartsWith("Android opens: ")).Select(l => l.Substring("Android opens: ".Length)).ToArray();
		Assert.Equal(5, opened.Length);
		Assert.Contains("action=android.intent.action.SEND", opened[0]);
		Assert.Contains(Constant.Instance.playGoogleURL, opened[0]);
		Assert.Equal(new[] { "shopDeveloperSiteGoogle", "marketVelrovo", "facebook " + TableMgr.Text_UIGetText(102) }, opened.Skip(1).Take(3));
		Assert.StartsWith("playGoogleURL", opened[4]);
	}

	[Fact]
	public void PushTokenIsStoredForThePlayerAfterSignIn()
	{
		StartGame(3);
		// Sign-in at start stores the push token under the user name. It equals "token-" plus the
		// device id, and matches the profile's deviceToken.
		JsonNode device = ServerData()["Devices"][Constant.Instance.userName];
		Assert.Equal("token-" + Engine.DeviceUniqueIdentifier, device[0].GetValue<string>());
		Assert.Equal(Constant.Instance.deviceToken, device[0].GetValue<string>());
	}
}
