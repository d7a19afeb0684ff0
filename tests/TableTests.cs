/*
 * Checks that LoadAll fills each shipped table and that text lookups switch with the language
 * setting. It also checks that one drop box points at its own drop-rate rows.
 */
using UnityEngine;
using Xunit;

public class TableTests : GameTest
{
	[Fact]
	public void LoadAllFillsEveryShippedTableAndTextsFollowTheLanguage()
	{
		// Clearing loaded first makes this call start from the unloaded state.
		TableMgr.loaded = false;
		TableMgr.LoadAll();

		Assert.DoesNotContain(log, l => l.Contains("Loading Error"));
		// Fighter and episode counts are exact, while the other tables only need a minimum size.
		// text_ui must be long enough to hold index U_MissionSelect.
		Assert.Equal(16, TableMgr.fighter.Length);
		Assert.Equal(8, TableMgr.episode.Length);
		Assert.True(TableMgr.mission.Length > 181);
		Assert.True(TableMgr.item_consumable.Length > 32);
		Assert.True(TableMgr.text_ui.Length > (int)Define.U_MissionSelect);
		Assert.True(TableMgr.text_message.Length > 24);
		// These tables only have to be non-empty; each is cast to Array because the list holds
		// objects.
		Assert.All(new object[] { TableMgr.npc, TableMgr.npcWeapon, TableMgr.mission_text, TableMgr.itemDropBox, TableMgr.itemDropRate,
			TableMgr.map_spot, TableMgr.shop_exchange, TableMgr.shop_fighter, TableMgr.shop_battleZone }, t => Assert.NotEmpty((System.Array)t));

		TableMgr.language = TableMgr.Language.English;
		Assert.Equal("Tech Lab", TableMgr.Text_UIGetText(4));
		Assert.Equal("English", TableMgr.Text_UIGetText(67));
		Assert.Equal("Not enough gold.", TableMgr.Text_MessageGetText(3));
		// The same index 67 gives "English" before the switch and "日本語" after it.
		TableMgr.language = TableMgr.Language.Japanese;
		Assert.Equal("日本語", TableMgr.Text_UIGetText(67));
	}

	[Fact]
	public void DropBoxesReadTheirOwnDropRateRows()
	{
		TableMgr.LoadAll();

		// The range 0..5 takes the first five entries of box 1's index row: 1, 2, 3, 5 and then
		// -1.
		Assert.Equal(new[] { 1, 2, 3, 5, -1 }, TableMgr.itemDropBox[1].ItemDropRate_Index[0..5]);
	}
}
