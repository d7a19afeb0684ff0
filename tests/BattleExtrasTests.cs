/*
 * Drives a battle through typed host commands and checks the pause panel, the items bought from
 * it, the gold and M store reached from the pause, and the rewarded-video offer at low HP. Each
 * test starts in flight through Battle or StartMission, then sends UI messages and waits. Results
 * are read back from TagMgr's managers, Constant's balances, the popup on screen, the collected
 * log and the server data file. ClosePopup and Buy expect a Popup(Clone) to be on screen when they
 * run.
 */
using System.IO;
using AssemblyCSharp;
using com.shephertz.app42.paas.sdk.csharp;
using P31;
using UnityEngine;
using Xunit;

/// <summary>The battle's pause menu, battle-zone items, gold and M store and the rewarded-ad items.</summary>
public class BattleExtrasTests : GameTest
{
	/// <summary>
	/// Evaluated on every access, so it follows whichever GameUIMgr the current scene has
	/// registered with TagMgr.
	/// </summary>
	static GameUIMgr Ui => TagMgr.GameUIMgr;

	/// <summary>The id of the popup on screen, which is then closed with OK.</summary>
	int ClosePopup()
	{
		// The id is read before OK is typed, because sending PopupOK is what closes the popup.
		int idx = Engine.Find("Popup(Clone)").GetComponent<Popup>().idx;
		Type("send Popup(Clone) PopupOK");
		return idx;
	}

	/// <summary>Buys a battle-zone item (item_consumable row) on the pause panel; the popup id it ends with.</summary>
	int Buy(int item)
	{
		// The 0.1 s wait lets the purchase finish and its popup appear before ClosePopup looks for
		// it.
		Type("click zone" + item, "send GameUIMgr Pause_ItemGet", "wait 0.1");
		return ClosePopup();
	}

	[Fact]
	public void PauseStopsTimeAndItsButtonsContinueRecalibrateAndLeave()
	{
		Battle(0);
		Type("send GameUIMgr InGame_Pause");
		// The clock is sampled right after pausing; a second later it must be unchanged and
		// timeScale 0, so mission time does not run while paused.
		float left = TagMgr.SpotCtl.LimitedTime;
		Assert.Contains("itemTitle: Weapon Resupply", Type("wait 1", "screen"));
		Assert.Equal(left, TagMgr.SpotCtl.LimitedTime);
		Assert.Equal(0, Time.timeScale);

		// Resuming brings back the in-game panel and restores timeScale to 1.
		Type("send GameUIMgr Pause_InGame");
		Assert.True(Ui.inGame.activeSelf && !Ui.pause.activeSelf && Time.timeScale == 1);
		// Escape opens the pause panel. Both of the following leave the pause panel shown: a
		// second Escape followed by loss of focus, and an app pause right after resuming.
		Type("key Escape");
		Assert.True(Ui.pause.activeSelf);
		Type("key Escape", "send GameUIMgr OnApplicationFocus false");
		Assert.True(Ui.pause.activeSelf);
		Type("send GameUIMgr Pause_InGame", "send GameUIMgr OnApplicationPause true");
		Assert.True(Ui.pause.activeSelf);

		// Recalibrating while held at a new tilt makes that tilt the level one, so a second later
		// the pitch reads 0 to one decimal place.
		Type("send GameUIMgr Pause_GyroReSetting", "tilt 0 0.6 -1", "send GameUIMgr ReGyroSetting", "wait 1");
		Assert.Equal(0f, Plane.m_vRot.x, 1); // the new hold flies level
		// Leaving for the main menu from a paused game still ends with timeScale back at 1 once
		// MainUIScene has loaded.
		Type("send GameUIMgr InGame_Pause", "send GameUIMgr Pause_MainMenu", "wait 3");
		Assert.Equal("MainUIScene", Application.loadedLevelName);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void BattleZoneItemsBoughtWithGoldOrMTakeEffectAndTooLittleShowsPopup3Or4()
	{
		Battle(0);
		Constant c = Constant.Instance;
		// Balances and counts are fixed so each purchase's effect can be read exactly: 10 gold,
		// 800 M, no bombs, missiles or dummies, and 100 HP.
		c.userGold = 10;
		c.userM = 800;
		Plane.bombCnt = Plane.missileCnt = Plane.dummyCnt = 0;
		Plane.hp = 100;
		Type("send GameUIMgr InGame_Pause");
		float left = TagMgr.SpotCtl.LimitedTime;

		// zone3 and zone5 end with popup 20, and a second zone3 ends with popup 3 instead.
		Assert.Equal(new[] { 20, 20, 3 }, new[] { Buy(3), Buy(5), Buy(3) });
		// After those three buys the plane holds 4 bombs and 6 missiles and has 500 HP.
		Assert.Equal(new[] { 4, 6, 500 }, new[] { Plane.bombCnt, Plane.missileCnt, Plane.hp });
		// zone6 and zone4 end with popup 20, and a second zone6 ends with popup 4.
		Assert.Equal(new[] { 20, 20, 4 }, new[] { Buy(6), Buy(4), Buy(6) });
		Type("click zone7", "send GameUIMgr Pause_ItemGet", "wait 0.1"); // flechettes are not sold here
		// zone7 opens no popup and gives no dummy.
		Assert.Empty(Popups());
		Assert.Equal(0, Plane.dummyCnt);
		// Measured from the paused clock, so the purchases add exactly 60 s to the mission time.
		Assert.Equal(left + 60, TagMgr.SpotCtl.LimitedTime);
		Assert.True(Plane.isAvoidabilityTime);
		// Both balances are spent to 0, and the M balance of 0 reaches the server file as escaped
		// JSON text.
		Assert.Equal(0, c.userGold + c.userM);
		Assert.Contains("\\\"m\\\":\\\"0\\\"", File.ReadAllText(App42Server.DataFile));
	}

	[Fact]
	public void GoldPackInBattleGoesThroughTheBillingListenerAndGoldBuysM()
	{
		StartMission();
		Constant c = Constant.Instance;
		// A tap without PayNextPurchase charges nothing: gold stays 0 and no wait popup is left
		// behind.
		Type("send GameUIMgr InGame_Pause", "send GameUIMgr Pause_GoCash", "click gold2", "wait 0.1");
		Assert.True(Ui.store_02.activeSelf && Ui.UIGrid_G.activeSelf);
		Assert.Equal(0, c.userGold);
		Assert.Empty(Ui.waitPopup);

		// Only the next purchase is paid, so the second tap adds 1200 gold and ends with popup 20.
		GoogleIAB.PayNextPurchase();
		Type("click gold2", "wait 0.1");
		Assert.Equal(1200, c.userGold);
		Assert.Equal(20, ClosePopup());

		// M pack 2 costs shop_exchange row 8's Price_Gold and adds that row's item Mmoney to the
		// 500 M the mission starts with.
		Type("send GameUIMgr CoinCash_GoPause", "send GameUIMgr Pause_GoCoin", "click mpack2", "wait 0.1");
		Assert.Equal(1200 - TableMgr.shop_exchange[8].Price_Gold, c.userGold);
		Assert.Equal(500 + TableMgr.item_consumable[TableMgr.shop_exchange[8].ItemIndex].Mmoney, c.userM);
		// After closing the popup, going back leaves the pause panel up and the store hidden.
		Type("send Popup(Clone) PopupOK", "send GameUIMgr CoinCash_GoPause");
		Assert.True(Ui.pause.activeSelf && !Ui.store_02.activeSelf);
	}

	[Fact]
	public void LowHpOffersARewardedVideoOnceAndTheFinishedVideoRepairsHalf()
	{
		Battle(0);
		// At 90 HP, a single frame is enough for the advertise button to appear.
		Plane.hp = 90;
		Type("wait 0.1");
		Assert.True(Ui.advertise.activeSelf);

		// ShowAd opens the in-game popup with the repair text and freezes time.
		string popup = Type("send GameUIMgr ShowAd", "screen");
		Assert.Contains("itemDes: Watch a video to repair half of your plane's HP.", popup);
		Assert.Equal(0, Time.timeScale);
		// Accepting shows exactly one rewarded video, raises HP from 90 to 250 and hides the
		// offer.
		Type("send PopupIngame(Clone) PopupSelectOK", "wait 0.1");
		Assert.Single(log, l => l.StartsWith("AdColony: rewarded video shown "));
		Assert.Equal(250, Plane.hp);
		Assert.False(Ui.advertise.activeSelf);

		// Dropping to 90 HP a second time leaves addItemConsumableInofIdx at -1.
		Plane.hp = 90;
		Type("wait 0.1");
		Assert.Equal(-1, GameUIMgr.addItemConsumableInofIdx);
	}
}
