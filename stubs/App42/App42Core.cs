// Stand-in for the App42 Unity SDK core (ServiceAPI, callback interface, exception, log, response bases).
using System;
using System.Collections.Generic;
using com.shephertz.app42.paas.sdk.csharp.customcode;
using com.shephertz.app42.paas.sdk.csharp.game;
using com.shephertz.app42.paas.sdk.csharp.gift;
using com.shephertz.app42.paas.sdk.csharp.message;
using com.shephertz.app42.paas.sdk.csharp.pushNotification;
using com.shephertz.app42.paas.sdk.csharp.social;
using com.shephertz.app42.paas.sdk.csharp.storage;
using com.shephertz.app42.paas.sdk.csharp.timer;
using com.shephertz.app42.paas.sdk.csharp.upload;
using com.shephertz.app42.paas.sdk.csharp.user;

namespace com.shephertz.app42.paas.sdk.csharp
{
	/// <summary>Receives the answer of an asynchronous service call (on a later frame).</summary>
	public interface App42CallBack
	{
		void OnSuccess(object response);
		void OnException(Exception e);
	}

	/// <summary>An App42 error: HTTP status and App42 application error code; the message is App42's fault JSON.</summary>
	public class App42Exception : SystemException
	{
		readonly int httpErrorCode;
		readonly int appErrorCode;

		public App42Exception(string detailMessage, int httpErrorCode, int appErrorCode) : base(detailMessage)
		{
			this.httpErrorCode = httpErrorCode;
			this.appErrorCode = appErrorCode;
		}

		public int GetHttpErrorCode() { return httpErrorCode; }
		public int GetAppErrorCode() { return appErrorCode; }
	}

	/// <summary>SDK log: Console prints only after SetDebug(true).</summary>
	public class App42Log
	{
		static bool debug;
		public static void SetDebug(bool debug) { App42Log.debug = debug; }
		public static void Console(string msg)
		{
			if (debug) UnityEngine.Debug.Log(msg);
		}
	}

	/// <summary>Base of every answer object; ToString gives the answer as JSON text.</summary>
	public class App42Response
	{
		internal string json = "{}";
		public override string ToString() { return json; }
	}

	/// <summary>Answer carrying JSON documents (stored documents with their ids, a score's attached documents).</summary>
	public class MetaResponse : App42Response
	{
		internal readonly List<JSONDocument> jsonDocList = new List<JSONDocument>();
		public IList<JSONDocument> GetJsonDocList() { return jsonDocList; }

		public class JSONDocument
		{
			internal string docId;
			internal string jsonDoc;
			public string GetDocId() { return docId; }
			public string GetJsonDoc() { return jsonDoc; }
		}
	}

	/// <summary>Entry point: builds the service objects (keys are accepted as given; nothing goes to a network).</summary>
	public class ServiceAPI
	{
		public ServiceAPI(string apiKey, string secretKey) { }

		public CustomCodeService BuildCustomCodeService() { return new CustomCodeService(); }
		public GiftService BuildGiftService() { return new GiftService(); }
		public PushNotificationService BuildPushNotificationService() { return new PushNotificationService(); }
		public QueueService BuildQueueService() { return new QueueService(); }
		public ScoreBoardService BuildScoreBoardService() { return new ScoreBoardService(); }
		public SocialService BuildSocialService() { return new SocialService(); }
		public StorageService BuildStorageService() { return new StorageService(); }
		public TimerService BuildTimerService() { return new TimerService(); }
		public UploadService BuildUploadService() { return new UploadService(); }
		public UserService BuildUserService() { return new UserService(); }
	}
}

namespace com.shephertz.app42.paas.sdk.csharp.util
{
	/// <summary>Present so the namespace exists (FacebookTest imports it and uses nothing).</summary>
	public static class Util { }
}
