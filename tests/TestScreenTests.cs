using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json.Nodes;
using AssemblyCSharp;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.storage;
using UnityEngine;
using Xunit;

public class TestScreenTests : GameTest
{
	/// <summary>Clicks each OnGUI button by caption (the answer comes a frame later), then what the screen shows.</summary>
	string Click(params string[] captions)
	{
		foreach (string caption in captions)
			Type("gui " + caption, "wait 0.1");
		return Type("screen");
	}

	[Fact]
	public void GiftScreenShowsSentRequestsAndCounts()
	{
		StartGame(0.02f, "GiftTest");
		string shown = Click("Create Gift", "Distribute Gifts", "Send Gift", "Get Gift Request");
		Assert.Contains("\"sender\":\"Nick\",\"recipient\":\"Air Battle\",\"message\":\"Keep going\"", shown);
		Assert.Contains("\"userName\":\"John\",\"count\":2", Click("Get Gift Count"));
		Assert.Contains("\"appErrorCode\":4800", Click("Exception Handling"));
	}

	[Fact]
	public void FacebookScreenAnswersFromTheRecordedLink()
	{
		StartGame(0.02f, "FacebookTest");
		Assert.Contains("\"appErrorCode\":3700", Click("Update Facebook Status"));
		Assert.Contains("\"posted\":\"facebook status: FacebookStatus Update\"", Click("Link User Facebook Account", "Update Facebook Status"));
		Assert.Contains("\"profile\":{\"id\":\"Air Battle\"", Click("Get Facebook Profile"));
	}

	[Fact]
	public void QueueScreenSendsReceivesAndEmpties()
	{
		StartGame(0.02f, "MessageQueueTest");
		Assert.Contains("\"payLoad\":\"Its a Real Message. 한글은 될까?\"", Click("Create Message Queue", "Send Message", "Pending Messages"));
		Assert.Contains("\"appErrorCode\":2402", Click("Receive Message", "Receive Message"));
	}

	static T Private<T>(object o, string field)
	{
		return (T)o.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
	}

	[Fact]
	public void HeartTimersAreStartedAskedAndHeartAddSavesThePlayerDocument()
	{
		Constant c = Constant.Instance;
		HeartTimerMgr hearts = Wire.Script<HeartTimerMgr>("HeartTimerMgr");
		Wire.Show(hearts.gameObject);
		hearts.HeartTimerStart1();
		Engine.Run(1f);
		TimerResponseTimer1 timer1 = Private<TimerResponseTimer1>(hearts, "callBack1");
		string started = timer1.getResult();

		hearts.CheckHeart(4);
		Engine.Run(0.1f);
		Assert.True(hearts.timeCheck1 > System.DateTime.Now.AddSeconds(10));
		Assert.NotEqual(started, timer1.getResult());
		Assert.Contains("\"isTimerActive\":true", timer1.getResult());
		Engine.Run(120f);
		hearts.HeartTimerIsActive1();
		Engine.Run(0.1f);
		Assert.Contains("\"isTimerActive\":false", timer1.getResult());

		new StorageService().InsertJSONDocument(c.dbName, c.USER_COLLECTION, c.GetUserStr(), new StorageResponseInsert());
		Engine.Run(0.1f);
		c.userGold = 77;
		hearts.HeartTimerAdd();
		Engine.Run(0.1f);
		JsonNode doc = JsonNode.Parse(File.ReadAllText(App42Server.DataFile))["Docs"][c.dbName + "/" + c.USER_COLLECTION].AsArray()
			.Single(d => d["Id"].GetValue<string>() == c.docId);
		Assert.Equal("77", JsonNode.Parse(doc["Json"].GetValue<string>())["gold"].GetValue<string>());
	}

	[Fact]
	public void FpsLabelShowsTheFrameRate()
	{
		GameObject go = Wire.Obj("FPS");
		GUIText label = go.AddComponent<GUIText>();
		go.AddComponent<FPS>();
		Wire.Show(go);
		Engine.Run(2f);
		Assert.StartsWith("FPS: 60.00", label.text);
	}
}
