/*
 * Tests the start sequence against the recorded App42 server: a new account, a returning player,
 * an offline start, the Korean agreement screen, the update prompt and menu navigation. Each test
 * starts the game and then checks the logged App42 calls, the loaded scene and the screen dump.
 */
using System.IO;
using AssemblyCSharp;
using com.shephertz.app42.paas.sdk.csharp;
using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
	/// <summary>
	/// Each label must appear in the screen dump as ": label" followed by a newline.
	/// </summary>
	static readonly string[] MenuLabels = { "Tutorial", "Profile", "Ranking", "Store", "Tech Lab", "Lucky Box", "Missions" };

	[Fact]
	public void NewPlayerOnlineStartCreatesTheAccountAndReachesTheMenu()
	{
		StartGame();

		// This is the exact call order for an unknown device. Authenticate fails with 2002 and is
		// followed by CreateUser. A failed lookup (2601) is followed by an insert and then a
		// successful lookup. StoreDeviceToken calls are filtered out, so their position is not
		// checked.
		Assert.Equal(new[] { "App42 Authenticate: error 2002", "App42 CreateUser: ok", "App42 FindDocumentByKeyValue: error 2601",
			"App42 InsertJSONDocument: ok", "App42 FindDocumentByKeyValue: ok", "App42 RunJavaCode AppVersionCheck: ok", "App42 UpdateDocumentByKeyValue: ok" },
			log.FindAll(l => l.StartsWith("App42") && !l.Contains("StoreDeviceToken")));
		// The data file stores the document with escaped quotes, so they are unescaped before the
		// UUID field is matched.
		Assert.Contains("\"UUID\":\"" + Engine.DeviceUniqueIdentifier + "\"", File.ReadAllText(App42Server.DataFile).Replace("\\\"", "\""));
		Assert.True(TableMgr.isSaveEncrypt());
		Assert.Equal(1, Constant.Instance.CreateDB);
		Assert.Equal("MainUIScene", Application.loadedLevelName);
		string screen = Type("screen");
		Assert.All(MenuLabels, l => Assert.Contains(": " + l + "\n", screen));
	}

	[Fact]
	public void KnownPlayerSignsInAndReadsTheLocalSaveBack()
	{
		StartGame();
		Constant.Instance.userGold = 123;
		// Gold 123 is saved locally, and the log is cleared after the restart so the assertions
		// see only the second start.
		TableMgr.SaveForEncrypt(true);
		Restart();
		log.Clear();

		StartGame();

		Assert.Contains("App42 Authenticate: ok", log);
		Assert.DoesNotContain("App42 CreateUser: ok", log);
		Assert.Contains("App42 RunJavaCode AppVersionCheck: ok", log);
		Assert.Equal(123, Constant.Instance.userGold);
		Assert.Equal("MainUIScene", Application.loadedLevelName);
	}

	[Fact]
	public void OfflineStartGoesStraightToTheMenu()
	{
		// With the device offline, not one App42 call may be logged, and the menu must still load.
		AndroidDevice.Online = false;

		StartGame();

		Assert.DoesNotContain(log, l => l.StartsWith("App42"));
		Assert.Equal("MainUIScene", Application.loadedLevelName);
	}

	[Fact]
	public void KoreanDeviceAgreesFirstThenShowsTheLogo()
	{
		// With country code 450, the agreement object and the PURPLE logo are present after 0.2 s.
		// The menu scene is loaded only after four more seconds.
		AndroidDevice.MobileCountryCode = "450";

		StartGame(0.2f);
		Assert.NotNull(Engine.Find("AgreedObject"));
		Assert.Equal(LogoUIMgr.LOGO_TYPE.PURPLE, TagMgr.LogoUIMgr.type);

		Engine.Run(4);
		Assert.Equal("MainUIScene", Application.loadedLevelName);
	}

	[Fact]
	public void NewerServerVersionShowsTheUpdatePromptAndItsPopup()
	{
		// A server version of 11 has to exceed the app's own version for the prompt to appear.
		App42Server.AppVersion = 11;
		StartGame();
		Assert.True(TagMgr.MainUIMgr.PleaseUpdateNewVersion.activeSelf);

		// The prompt's message opens a popup in GoogleUpdate state showing message text 18.
		string screen = Type("send MainUIMgr GoPleaseUpdateNewVersion", "screen");

		Assert.Equal(WaitPopup.STATE.GoogleUpdate, WaitPopup.state);
		Assert.Contains("text: " + TableMgr.Text_MessageGetText(18), screen);
	}

	[Fact]
	public void MenuButtonsSwitchPanelsAndEscapeOpensTheExitPopup()
	{
		StartGame();
		MainUIMgr mgr = TagMgr.MainUIMgr;
		// Each entry gives the opening message, the return message and the panel that must be
		// shown; Coin and Cash share store_02.
		var pairs = new (string go, string back, GameObject panel)[] {
			("Main_GoMissionEp", "MissionEp_GoMain", mgr.mission_ep), ("Main_GoStore", "Store_GoMain", mgr.store_01),
			("Main_GoCoin", "Coin_GoMain", mgr.store_02), ("Main_GoCash", "Cash_GoMain", mgr.store_02),
			("Main_GoOption", "Option_GoMain", mgr.option), ("Main_GoProfile", "Profile_GoMain", mgr.Profile),
			("Main_GoRank", "Rank_GoMain", mgr.Rank) };
		foreach (var (go, back, panel) in pairs) {
			Type("send MainUIMgr " + go);
			// The message name is passed as the assertion text, so a failure names the pair that
			// broke.
			Assert.True(panel.activeInHierarchy, go);
			Assert.False(mgr.main.activeSelf, go);
			Type("send MainUIMgr " + back);
			Assert.False(panel.activeInHierarchy, back);
			Assert.True(mgr.main.activeSelf, back);
		}

		// Escape on the main menu must open the Exit popup with message text 19.
		string screen = Type("key Escape", "screen");

		Assert.Equal(WaitPopup.STATE.Exit, WaitPopup.state);
		Assert.Contains("text: " + TableMgr.Text_MessageGetText(19), screen);
	}
}
