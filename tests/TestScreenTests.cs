/*
 * Drives the App42 sample scenes by clicking their OnGUI buttons and checks the JSON responses
 * shown on screen. It also checks heart-timer calls and the saved player document, and an FPS
 * label built directly.
 */
using System.IO;
using System.Linq;
using AssemblyCSharp;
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
		// Each sample scene is loaded by name after a 0.02 s start.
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
		// Before the account is linked, a status update returns error 3700; after linking, the
		// same button posts the status.
		Assert.Contains("\"appErrorCode\":3700", Click("Update Facebook Status"));
		Assert.Contains("\"posted\":\"facebook status: FacebookStatus Update\"", Click("Link User Facebook Account", "Update Facebook Status"));
		Assert.Contains("\"profile\":{\"id\":\"Air Battle\"", Click("Get Facebook Profile"));
	}

	[Fact]
	public void QueueScreenSendsReceivesAndEmpties()
	{
		StartGame(0.02f, "MessageQueueTest");
		// The payload includes Korean text, so it also checks that non-ASCII text round-trips.
		Assert.Contains("\"payLoad\":\"Its a Real Message. 한글은 될까?\"", Click("Create Message Queue", "Send Message", "Pending Messages"));
		// The first receive takes the one queued message, and the second finds the queue empty
		// with error 2402.
		Assert.Contains("\"appErrorCode\":2402", Click("Receive Message", "Receive Message"));
	}

	[Fact]
	public void HeartTimersAreStartedPolledByTheHeartCountAndHeartAddSavesThePlayerDocument()
	{
		StartGame();
		HeartTimerMgr hearts = Engine.Find("HeartTimerMgr").GetComponent<HeartTimerMgr>();
		// Timer 1 is started, and then a check with four hearts polls it.
		Type("send HeartTimerMgr HeartTimerStart1", "wait 0.1", "send HeartTimerMgr CheckHeart 4", "wait 0.1");
		// Exactly these two timer calls are expected, in this order.
		Assert.Equal(new[] { "App42 StartTimer: ok", "App42 IsTimerActive: ok" }, log.Where(l => l.StartsWith("App42") && l.Contains("Timer")));
		Assert.True(hearts.timeCheck1 > System.DateTime.Now.AddSeconds(10)); // polled, next in 20 s
		Assert.Equal(System.DateTime.MaxValue, hearts.timeCheck2); // four hearts: timer 1 only

		Constant.Instance.userGold = 77;
		Type("send HeartTimerMgr HeartTimerAdd", "wait 0.1");
		// HeartTimerAdd writes the player document with gold stored as the string "77".
		Assert.Contains("\"gold\":\"77\"", File.ReadAllText(com.shephertz.app42.paas.sdk.csharp.App42Server.DataFile).Replace("\\\"", "\""));
	}

	[Fact]
	public void FpsLabelShowsTheFrameRate()
	{
		// The label is wired up alone, without StartGame; after two simulated seconds it must read
		// 60.00.
		GameObject go = Wire.Obj("FPS");
		GUIText label = go.AddComponent<GUIText>();
		go.AddComponent<FPS>();
		Wire.Show(go);
		Engine.Run(2f);
		Assert.StartsWith("FPS: 60.00", label.text);
	}
}
