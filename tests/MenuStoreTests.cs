/*
 * Checks the lobby's purchases and camp handling: moving through owned fighters, choosing and
 * changing camp, buying fighters, paid and unpaid gold packs, M packs bought with gold, and the
 * free-gold video. Server turns the escaped quotes in the App42 data file into plain ones so
 * key/value pairs can be matched as text. Saved reloads the local save into Constant after setting
 * the balances to -1. Allies sets camp and gold before a screen opens. Tests compare popups,
 * balances, server text and saved values after each step.
 */
using System.IO;
using System.Linq;
using AssemblyCSharp;
using com.shephertz.app42.paas.sdk.csharp;
using P31;
using UnityEngine;
using Xunit;

/// <summary>The lobby's hangar, camp choice, fighter store, gold and M packs and the free-gold video.</summary>
public class MenuStoreTests : GameTest
{

	/// <summary>The server's data (the Users document's fields read as "key":"value").</summary>
	static string Server()
	{
		// The Users document is an escaped JSON string in the file; unescaping the quotes lets
		// tests search for "key":"value" directly.
		return File.ReadAllText(App42Server.DataFile).Replace("\\\"", "\"");
	}

	/// <summary>The profile as the local save file holds it.</summary>
	static Constant Saved()
	{
		// Gold, M and group are set to -1 first, so any of them the save does not supply reads -1
		// afterwards.
		Constant c = Constant.Instance;
		c.userGold = c.userM = c.userGroup = -1;
		TableMgr.LoadForDecrypt(false);
		return c;
	}

	/// <summary>The player in the Allies' camp (the store, opened later, shows its fighters), with that much gold.</summary>
	static Constant Allies(int gold)
	{
		// Only the profile fields change; tests that need the change on screen call ReSet or
		// reload MainUIScene afterwards.
		Constant c = Constant.Instance;
		c.userGroup = 1;
		c.userGold = gold;
		return c;
	}

	[Fact]
	public void LeftAndRightMoveOverTheCampsOwnedFightersAndThePopupShowsTheirStats()
	{
		StartGame();
		Constant c = Allies(0);
		// Fighters 2 and 9 are added as owned, and ReSet rebuilds the hangar from the profile.
		c.UdateUserAir(2, true);
		c.UdateUserAir(9, true);
		TagMgr.MainPivot.ReSet();

		// Two Right presses end on index 2, Allied Fighter 3, whose HP bar fills 660 of 1200.
		string shown = Type("send MainUIMgr Main_Right", "send MainUIMgr Main_Right", "wait 0.1", "screen");

		Assert.Equal(2, MainPivot.selectIdx);
		Assert.Contains("name: Allied Fighter 3", shown);
		Assert.Equal(660 / 1200f, TagMgr.MainUIMgr.main.GetComponent<plane_popup>().hp.fillAmount);
		// One Left goes back from index 2 to index 0.
		Type("send MainUIMgr Main_Left");
		Assert.Equal(0, MainPivot.selectIdx);
	}

	[Fact]
	public void NewPlayerChoosesACampForTheTutorialThenChangesItAndHangarAndStoreFollow()
	{
		StartGame();
		// A new player sees camp choice. Choosing the Allies writes group 1 to the server and the
		// save, and queues the C tutorial as the scene to load.
		Assert.True(TagMgr.MainUIMgr.campChoice.activeSelf);

		Type("send campChoice SelectTheAllies", "send campChoice SelectCampChoice", "wait 0.1");

		Assert.Contains("\"group\":\"1\"", Server());
		Assert.NotEqual("MainUIScene", Application.loadedLevelName);
		Assert.Equal(LoadingMgr.SCENE_C_TUTORIAL, LoadingMgr.sceneName);
		Assert.Equal(1, Saved().userGroup);

		// After restart, camp choice is skipped. Switching to the Central Powers writes group 2
		// and moves both the hangar and store selections to 8, where store object 0 is hidden and
		// object 15 shown.
		Restart();
		StartGame();
		Assert.False(TagMgr.MainUIMgr.campChoice.activeSelf);
		Type("send MainUIMgr Main_GoCampChoice", "send campChoice TheCentralPowers", "send campChoice SelectCampChoice", "wait 0.2", "send MainUIMgr Main_GoStore");

		Assert.Contains("\"group\":\"2\"", Server());
		Assert.Equal(8, MainPivot.selectIdx);
		Assert.Equal(8, StoreCtl.selectidx);
		Assert.False(TagMgr.StoreCtl.objects[0].activeSelf);
		Assert.True(TagMgr.StoreCtl.objects[15].activeSelf);
	}

	[Fact]
	public void StoreSellsTheCampsFightersOnceForGoldOrMAndShowsTheFullSpec()
	{
		StartGame();
		Constant c = Allies(150);

		// With 150 gold, fighter 4 costs 100: popup 5, 50 gold left, and the server's AIR string
		// changes.
		Type("send MainUIMgr Main_GoStore", "click storeSlot4", "send MainUIMgr AirplaneBuy", "wait 0.1");

		Assert.Equal(new[] { 5 }, Popups());
		Assert.Equal(50, c.userGold);
		Assert.Contains("\"AIR\":\"OXXXOXXXOXXX", Server());
		// Buying the owned fighter again does nothing: no popup and gold unchanged.
		Type("send Popup(Clone) PopupOK", "send MainUIMgr AirplaneBuy", "wait 0.1");
		Assert.Empty(Popups());
		Assert.Equal(50, c.userGold);
		// Fighter 6 costs 200 against 50 gold and ends with popup 3; fighter 1 ends with popup 4.
		Assert.Contains("price: 200", Type("click storeSlot6", "send MainUIMgr AirplaneBuy", "screen"));
		Assert.Equal(new[] { 3 }, Popups());
		Type("send Popup(Clone) PopupOK", "click storeSlot1", "send MainUIMgr AirplaneBuy");
		Assert.Equal(new[] { 4 }, Popups());
		Type("click storeSlot6", "send store_01 GoInfo", "wait 0.1", "send store_01 GoStore", "click storeSlot1");
		// Fighter 1's info lists its rocket radius from the fighter table.
		Assert.Contains("r_BreachingRadius: " + TableMgr.fighter[1].RocketDRadius + "\n", Type("send store_01 GoInfo", "screen"));
		// Fighter 1 has one star; fighter 6's other three are gone.
		Assert.Single(TagMgr.Store.store_info_popup.GetComponent<storeinfo_popup>().p_Grande, s => s.spriteName == "CM_img_diff_star");
		// Saved rereads the local file, so the O at index 4 shows the purchase was also saved on
		// the device.
		Assert.Equal('O', Saved().userAirplaneIdx[4]);
	}

	[Fact]
	public void GoldPackIsUnpaidByDefaultAndAPaidOneIsCheckedByTheServerAndAddsItsGold()
	{
		StartGame();
		Constant c = Constant.Instance;
		MyGoogleIABEventListener listener = TagMgr.MyGoogleIABEventListener;

		// The unpaid tap adds no gold, leaves no wait popup and never reaches the server check.
		Type("send MainUIMgr Main_GoCash", "click gold2", "wait 0.1");

		Assert.Equal(0, c.userGold);
		Assert.Empty(TagMgr.MainUIMgr.waitPopup);
		Assert.DoesNotContain(log, l => l.Contains("InAppCheckGoogle"));
		// A paid tap adds the gold of shop_exchange row 2's item, shows popup 20 and writes the
		// new gold to the server.
		GoogleIAB.PayNextPurchase();
		Type("click gold2", "wait 0.1");
		int pack = TableMgr.item_consumable[TableMgr.shop_exchange[2].ItemIndex].Gold;
		Assert.Equal(pack, c.userGold);
		Assert.Equal(new[] { 20 }, Popups());
		Assert.Contains("\"gold\":\"" + pack + "\"", Server());

		// Reloading the lobby keeps exactly one listener, the same object as before.
		Application.LoadLevel("MainUIScene");
		Engine.Run(0.5f);
		Assert.Equal(new[] { listener }, Engine.AllGameObjects.Select(g => g.GetComponent<MyGoogleIABEventListener>()).Where(l => l != null));
	}

	[Fact]
	public void EachMPackButtonBuysItsOwnPackInBothCampsAndTooLittleGoldShowsPopup6()
	{
		StartGame();
		// In the Central Powers with 60 gold, M pack 1 costs 30 and adds shop_exchange row 7's
		// Mmoney to the starting 500.
		Constant c = Allies(60);
		c.userGroup = 2;
		Application.LoadLevel("MainUIScene");
		Engine.Run(0.5f);

		Type("send MainUIMgr Main_GoCoin", "click mpack1", "wait 0.1");
		Assert.Equal(30, c.userGold);
		int m = 500 + TableMgr.item_consumable[TableMgr.shop_exchange[7].ItemIndex].Mmoney;
		Assert.Equal(m, c.userM);
		Assert.Equal(new[] { 20 }, Popups());

		c.userGroup = 1;
		Application.LoadLevel("MainUIScene");
		Engine.Run(0.5f);
		// Back with the Allies, a visit to gold pack 3 without paying costs nothing. M pack 0 then
		// takes 10 more gold (30 to 20) and adds row 6's Mmoney.
		Type("send MainUIMgr Main_GoCash", "click gold3", "send MainUIMgr Cash_GoMain", "send MainUIMgr Main_GoCoin", "click mpack0", "wait 0.1");
		Assert.Equal(20, c.userGold);
		Assert.Equal(m + TableMgr.item_consumable[TableMgr.shop_exchange[6].ItemIndex].Mmoney, c.userM);
		// M pack 2 with 20 gold shows popup 6 and leaves the gold at 20.
		Type("send Popup(Clone) PopupOK", "click mpack2");
		Assert.Equal(new[] { 6 }, Popups());
		Assert.Equal(20, c.userGold);
	}

	[Fact]
	public void FinishedRewardVideoAddsAGoldStoresAndSavesItAndEscapeStillWorks()
	{
		StartGame();

		// The finished video gives 1 gold without logging an exception, and that gold reaches the
		// server and the local save.
		Type("send MainUIMgr UnityAdShow", "wait 0.1");

		Assert.DoesNotContain(log, l => l.StartsWith("Exception"));
		Assert.Contains("\"gold\":\"1\"", Server());
		// Escape afterwards still works and sets the wait popup's state to Exit.
		Type("key Escape");
		Assert.Equal(WaitPopup.STATE.Exit, WaitPopup.state);
		Assert.Equal(1, Saved().userGold);
	}
}
