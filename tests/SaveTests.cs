/*
 * Tests that game state survives the encrypted local save and the profile JSON document. The first
 * test sets progress slots, kill counters, money and a fighter entry, saves twice, zeroes all of
 * it, loads, and expects every value back. The second test edits a JSON copy of the profile string
 * and feeds it back, then checks which fields were read from it.
 */
using AssemblyCSharp;
using Xunit;

public class SaveTests : GameTest
{
	[Fact]
	public void LocalSaveRoundTripRestoresProgressCountersMoneyAndFighters()
	{
		Constant c = Constant.Instance;
		c.saveData1[3] = 2;
		c.saveData2[40] = 3;
		NPCMgr.InfantryKilled = 11;
		NPCMgr.AircraftsDestroyed = 22;
		NPCMgr.VehiclesDestroyed = 33;
		NPCMgr.BuildingsDestroyed = 44;
		c.userM = 1234;
		c.userGold = 56;
		c.userGroup = 2;
		// The userAirplaneIdx string after this call is the expected value once the save is loaded
		// again.
		c.UdateUserAir(9, true);
		string owned = c.userAirplaneIdx;

		// A cloud backup's save (false keeps the buffer) comes first: the next save must stay readable.
		TableMgr.SaveForEncrypt(false);
		TableMgr.SaveForEncrypt(true);

		// Every saved value is reset before loading, so each assertion below passes only if the
		// load itself restored it.
		c.saveData1[3] = 0;
		c.saveData2[40] = 0;
		NPCMgr.InfantryKilled = NPCMgr.AircraftsDestroyed = NPCMgr.VehiclesDestroyed = NPCMgr.BuildingsDestroyed = 0;
		c.userM = c.userGold = c.userGroup = 0;
		// The call with false alters userAirplaneIdx again, so matching the earlier string proves
		// it came from the save.
		c.UdateUserAir(9, false);

		TableMgr.LoadForDecrypt(false);

		Assert.Equal(2, c.saveData1[3]);
		Assert.Equal(3, c.saveData2[40]);
		Assert.Equal(new long[] { 11, 22, 33, 44 }, new[] { NPCMgr.InfantryKilled, NPCMgr.AircraftsDestroyed, NPCMgr.VehiclesDestroyed, NPCMgr.BuildingsDestroyed });
		Assert.Equal(new[] { 1234, 56, 2 }, new[] { c.userM, c.userGold, c.userGroup });
		Assert.Equal(owned, c.userAirplaneIdx);
	}

	[Fact]
	public void ProfileDocumentRoundTripReadsBackAChangedCopy()
	{
		Constant c = Constant.Instance;
		c.userNick = "Red Baron";
		c.userGold = 70;
		JSONObject doc = new JSONObject(c.GetUserStr());
		// Gold and group are stored as JSON strings, yet they are read back below as the ints 95
		// and 1, so SetUserStr has to parse them.
		doc.SetField(c.userGoldKey, JSONObject.StringObject("95"));
		doc.SetField(c.userGroupKey, JSONObject.StringObject("1"));

		// Clearing the nick means "Red Baron" can only come back from the document's nick field.
		c.userNick = string.Empty;
		c.SetUserStr(doc.ToString());

		Assert.Equal("Red Baron", c.userNick);
		Assert.Equal(95, c.userGold);
		Assert.Equal(1, c.userGroup);
	}
}
