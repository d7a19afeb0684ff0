// Stand-in for the App42 cloud itself: the in-process server's state, its JSON data file, delayed answers, and the game's custom code.
using System;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;
using SimpleJSON;
using UnityEngine;

namespace com.shephertz.app42.paas.sdk.csharp
{
	/// <summary>
	/// The server. Every call is done at once; its answer reaches the callback at the start of the frame after next
	/// (UnityEngine.Engine.FrameStart). Users, documents, scores, device tokens, gifts and social links
	/// are kept in DataFile (loaded lazily, reloaded when the path changes or the engine was reset);
	/// timers and message queues live for the run only.
	/// </summary>
	public static class App42Server
	{
		// ---- settings and hooks for the host and tests ----
		/// <summary>Latest version AppVersionCheck reports (the game's own is 10, so no update by default).</summary>
		public static int AppVersion = 10;
		const string StoreUrl = "<store-url>";
		const string GoogleAdId = "<ad-unit-id-ad>";
		const string GoogleAdResultId = "<ad-unit-id-result>";
		const string UnityAdId = "<unity-ads-game-id>";
		/// <summary>Set by the billing stand-in: is this purchase token/order paid? InAppCheckGoogle asks it.</summary>
		internal static Func<string, bool> IsPurchasePaid = token => false;
		/// <summary>Length of a timer the game starts without defining it first.</summary>
		internal const float TimerSeconds = 120f;
		public static string DataFile { get { return Path.Combine(Engine.PersistentDataPath, "app42.json"); } }

		// ---- stored data ----
		internal sealed class UserRec { public string Password; public string Email; }
		internal sealed class DocRec { public string Id; public string Json; }
		internal sealed class ScoreRec { public double Value; public string Nick; public string Lan; }
		internal sealed class GiftRec
		{
			public string Name, Icon, DisplayName, Description, Tag;
			public DateTime CreatedOn;
			public Dictionary<string, int> Counts = new Dictionary<string, int>();
		}
		internal sealed class GiftReq { public string Id, Gift, Sender, Recipient, Message, Type; }
		internal sealed class SocialRec { public string Facebook, Twitter, LinkedIn; }
		internal sealed class Data
		{
			public Dictionary<string, UserRec> Users = new Dictionary<string, UserRec>();
			public Dictionary<string, List<DocRec>> Docs = new Dictionary<string, List<DocRec>>();   // "db/collection"
			public Dictionary<string, Dictionary<string, ScoreRec>> Boards = new Dictionary<string, Dictionary<string, ScoreRec>>();
			public Dictionary<string, string[]> Devices = new Dictionary<string, string[]>();       // user -> token, type
			public Dictionary<string, GiftRec> Gifts = new Dictionary<string, GiftRec>();
			public List<GiftReq> GiftRequests = new List<GiftReq>();
			public Dictionary<string, SocialRec> Social = new Dictionary<string, SocialRec>();
			public long NextId = 1;
		}

		// run-only state
		internal sealed class MsgRec { public string Id, Correlation, Payload; public float ExpireAt; }
		internal sealed class QueueRec { public string Description; public List<MsgRec> Messages = new List<MsgRec>(); }
		internal static readonly Dictionary<string, float[]> Timers = new Dictionary<string, float[]>();   // "name/user" -> start, end
		internal static readonly Dictionary<string, QueueRec> Queues = new Dictionary<string, QueueRec>();

		static Data data;
		static string loadedFrom;
		static int lastFrame;

		internal static readonly JsonSerializerOptions Options = new JsonSerializerOptions
		{
			IncludeFields = true,
			WriteIndented = true,
			Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping,
		};

		internal static readonly JsonSerializerOptions Compact = new JsonSerializerOptions
		{
			Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping,
		};

		internal static Data D { get { Ensure(); return data; } }

		static void Ensure()
		{
			string path = DataFile;
			int frame = Time.frameCount;
			bool restarted = frame < lastFrame;
			lastFrame = frame;
			if (restarted) pending.Clear();
			if (data != null && !restarted && path == loadedFrom) return;
			data = File.Exists(path) ? JsonSerializer.Deserialize<Data>(File.ReadAllText(path), Options) ?? new Data() : new Data();
			loadedFrom = path;
			Timers.Clear();
			Queues.Clear();
		}

		static void Save()
		{
			Directory.CreateDirectory(Path.GetDirectoryName(loadedFrom));
			File.WriteAllText(loadedFrom, JsonSerializer.Serialize(data, Options));
		}

		// ---- delayed answers ----
		sealed class Pending { public int Tick; public App42CallBack CallBack; public object Result; public Exception Error; }
		static readonly List<Pending> pending = new List<Pending>();
		static int tick;

		/// <summary>
		/// Runs the request now (work returns the answer or throws App42Exception), logs it as the
		/// server's request log, and queues the answer for the frame after next (as over a network: what
		/// the tap that made the call opened has started by then).
		/// </summary>
		internal static void Call(App42CallBack callBack, Func<object> work, [CallerMemberName] string request = null)
		{
			Ensure();
			object result = null;
			Exception error = null;
			try { result = work(); }
			catch (App42Exception e) { error = e; }
			Engine.Log("App42 " + request + (error == null ? ": ok" : ": error " + ((App42Exception)error).GetAppErrorCode()));
			Save();
			if (callBack == null) return;
			pending.Add(new Pending { Tick = tick + 1, CallBack = callBack, Result = result, Error = error });
			Engine.FrameStart -= Deliver;
			Engine.FrameStart += Deliver;
		}

		static void Deliver()
		{
			Ensure();
			tick++;
			List<Pending> due = pending.FindAll(p => p.Tick < tick);
			pending.RemoveAll(p => p.Tick < tick);
			foreach (Pending p in due)
			{
				try
				{
					if (p.Error != null) p.CallBack.OnException(p.Error);
					else p.CallBack.OnSuccess(p.Result);
				}
				catch (Exception e)
				{
					Engine.Log("Exception in App42 callback " + p.CallBack.GetType().Name + ": " + e);
				}
			}
		}

		// ---- helpers for the services ----
		/// <summary>Builds an App42 error with App42's fault JSON as its message.</summary>
		internal static App42Exception Fail(int http, int app, string details)
		{
			string message = http == 404 ? "Not Found" : http == 401 ? "UnAuthorized Access" : "Bad Request";
			var fault = new JsonObject
			{
				["app42Fault"] = new JsonObject
				{
					["httpErrorCode"] = http, ["appErrorCode"] = app, ["message"] = message, ["details"] = details,
				}
			};
			return new App42Exception(fault.ToJsonString(Compact), http, app);
		}

		/// <summary>Client-side check of required parameters (App42 code 1400).</summary>
		internal static void Need(params string[] values)
		{
			foreach (string v in values)
				if (string.IsNullOrEmpty(v)) throw Fail(400, 1400, "A required parameter is null or blank.");
		}

		/// <summary>The server's clock: t seconds of simulated time after 2016-01-01 UTC.</summary>
		internal static DateTime At(float t) { return new DateTime(2016, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(t); }

		internal static DateTime Now { get { return At(Time.realtimeSinceStartup); } }

		internal static string NewId()
		{
			return D.NextId++.ToString("x24");
		}

		internal static string Js(JsonNode node) { return node == null ? "null" : node.ToJsonString(Compact); }

		internal static JsonObject ParseObject(string json)
		{
			try { return JsonNode.Parse(json ?? "") as JsonObject; }
			catch (JsonException) { return null; }
		}

		/// <summary>A field's value as text (strings as they are, numbers and bools as written).</summary>
		internal static string Text(JsonNode node)
		{
			if (node == null) return null;
			string s;
			if (node is JsonValue v && v.TryGetValue(out s)) return s;
			return node.ToJsonString();
		}

		static string Num(double d) { return d.ToString("R", CultureInfo.InvariantCulture); }

		/// <summary>A custom-code answer as the SDK gives it: a SimpleJSON object.</summary>
		static JSONClass ToJClass(JsonObject o)
		{
			var c = new JSONClass();
			foreach (KeyValuePair<string, JsonNode> kv in o)
			{
				if (kv.Value is JsonObject child) c.Add(kv.Key, ToJClass(child));
				else if (kv.Value is JsonArray) c.Add(kv.Key, new JSONRaw(Js(kv.Value)));
				else c.Add(kv.Key, (object)Text(kv.Value));
			}
			return c;
		}

		// ---- documents ----
		internal static List<DocRec> Collection(string db, string collection)
		{
			List<DocRec> docs;
			string key = db + "/" + collection;
			if (!D.Docs.TryGetValue(key, out docs)) D.Docs[key] = docs = new List<DocRec>();
			return docs;
		}

		internal static List<DocRec> Matching(string db, string collection, string key, string value)
		{
			return Collection(db, collection).Where(d =>
			{
				JsonObject o = ParseObject(d.Json);
				return o != null && o.ContainsKey(key) && Text(o[key]) == value;
			}).ToList();
		}

		internal static DocRec Insert(string db, string collection, string json)
		{
			var doc = new DocRec { Id = NewId(), Json = json };
			Collection(db, collection).Add(doc);
			return doc;
		}

		/// <summary>Replaces every document whose key has that value; inserts one when none does.</summary>
		static List<DocRec> Upsert(string db, string collection, string key, string value, string json)
		{
			List<DocRec> docs = Matching(db, collection, key, value);
			if (docs.Count == 0) docs.Add(Insert(db, collection, json));
			foreach (DocRec d in docs) d.Json = json;
			return docs;
		}

		// ---- the game's custom code (its own server) ----
		const string GameDb = "WW1DB", UserCollection = "Users", RankCollection = "Ranks", UserKey = "UUID";
		const int RankRows = 50;

		internal static object RunCustomCode(string name, JSONClass body)
		{
			JsonObject req = ParseObject(body == null ? "{}" : body.ToString()) ?? new JsonObject();
			JsonObject answer;
			switch (name)
			{
				case "AppVersionCheck":
					answer = new JsonObject
					{
						["APP_VER"] = AppVersion.ToString(CultureInfo.InvariantCulture), ["URL"] = StoreUrl,
						["GoogleAD"] = GoogleAdId, ["googleADResult"] = GoogleAdResultId, ["UnityAD"] = UnityAdId,
					};
					break;
				case "UpdateDocumentByKeyValue":
					answer = UpdateUserDoc(req);
					break;
				case "RankUpdate":
					answer = RankUpdate(req);
					break;
				case "InAppCheckGoogle":
					bool paid = IsPurchasePaid(Text(req["purchaseToken"]));
					answer = new JsonObject { ["resultCode"] = paid ? "1" : "0" };
					break;
				default:
					throw Fail(404, 1400, "Custom code '" + name + "' is not deployed.");
			}
			return ToJClass(answer);
		}

		/// <summary>Body {ver, dbName, collection, user}: stores the user document (by UUID) and answers it with status 1.</summary>
		static JsonObject UpdateUserDoc(JsonObject req)
		{
			string userJson = Text(req["user"]);
			JsonObject user = ParseObject(userJson);
			string db = Text(req["dbName"]) ?? GameDb, collection = Text(req["collection"]) ?? UserCollection;
			if (user == null || !user.ContainsKey(UserKey)) return new JsonObject { ["status"] = "0" };
			Upsert(db, collection, UserKey, Text(user[UserKey]), userJson);
			var answer = (JsonObject)user.DeepClone();
			answer["status"] = "1";
			return answer;
		}

		/// <summary>
		/// Body {rankName, userName, score, rankNameNation, userNameNation}: the score goes on the world board
		/// (rankName), the country board (named by the country code) and the nation board (country code -> sum of
		/// its players); then the three rank documents in WW1DB/Ranks are rewritten: {board: board, CNT, nickN, LanN, scoreN}.
		/// </summary>
		static JsonObject RankUpdate(JsonObject req)
		{
			string board = Text(req["rankName"]), user = Text(req["userName"]);
			string nationBoard = Text(req["rankNameNation"]), lan = Text(req["userNameNation"]) ?? "UN";
			double score;
			if (string.IsNullOrEmpty(board) || string.IsNullOrEmpty(user)
				|| !double.TryParse(Text(req["score"]), NumberStyles.Float, CultureInfo.InvariantCulture, out score))
				return new JsonObject { ["status"] = "0" };
			string nick = user;
			DocRec userDoc = Matching(GameDb, UserCollection, UserKey, user).LastOrDefault();
			if (userDoc != null)
			{
				JsonObject o = ParseObject(userDoc.Json);
				if (o != null && o.ContainsKey("nick")) nick = Text(o["nick"]);
			}
			SetScore(board, user, score, nick, lan);
			SetScore(lan, user, score, nick, lan);
			WriteRankDoc(board);
			WriteRankDoc(lan);
			if (!string.IsNullOrEmpty(nationBoard))
			{
				SetScore(nationBoard, lan, Board(lan).Values.Sum(s => s.Value), lan, lan);
				WriteRankDoc(nationBoard);
			}
			return new JsonObject { ["status"] = "1" };
		}

		internal static Dictionary<string, ScoreRec> Board(string name)
		{
			Dictionary<string, ScoreRec> b;
			if (!D.Boards.TryGetValue(name, out b)) D.Boards[name] = b = new Dictionary<string, ScoreRec>();
			return b;
		}

		static void SetScore(string board, string user, double value, string nick, string lan)
		{
			Board(board)[user] = new ScoreRec { Value = value, Nick = nick, Lan = lan };
		}

		/// <summary>A board's entries, best first (ties by name).</summary>
		internal static List<KeyValuePair<string, ScoreRec>> Ranked(string board)
		{
			return Board(board).OrderByDescending(kv => kv.Value.Value).ThenBy(kv => kv.Key, StringComparer.Ordinal).ToList();
		}

		static void WriteRankDoc(string board)
		{
			List<KeyValuePair<string, ScoreRec>> ranked = Ranked(board);
			int n = Math.Min(RankRows, ranked.Count);
			var doc = new JsonObject { [board] = board, ["CNT"] = n.ToString(CultureInfo.InvariantCulture) };
			for (int j = 0; j < n; j++)
			{
				doc["nick" + j] = ranked[j].Value.Nick;
				doc["Lan" + j] = ranked[j].Value.Lan;
				doc["score" + j] = Num(ranked[j].Value.Value);
			}
			Upsert(GameDb, RankCollection, board, board, Js(doc));
		}
	}
}
