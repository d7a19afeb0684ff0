// Stand-in for the App42 SDK services the game uses (storage, custom code, score board, users, push, timers, uploads) and their answer types.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.Json.Nodes;
using SimpleJSON;

namespace com.shephertz.app42.paas.sdk.csharp.storage
{
	/// <summary>JSON documents by database and collection.</summary>
	public class StorageService
	{
		public void InsertJSONDocument(string dbName, string collectionName, string json, App42CallBack callBack)
		{
			// Every call here is answered from App42Server's own records, unlike the App42 SDK,
			// which sends each request to the App42 cloud service over HTTP and answers from that
			// server's data.
			App42Server.Call(callBack, () =>
			{
				App42Server.Need(dbName, collectionName, json);
				CheckJson(json);
				return new Storage(dbName, collectionName, new[] { App42Server.Insert(dbName, collectionName, json) });
			});
		}

		public void FindDocumentByKeyValue(string dbName, string collectionName, string key, string value, App42CallBack callBack)
		{
			App42Server.Call(callBack, () =>
			{
				App42Server.Need(dbName, collectionName, key);
				return new Storage(dbName, collectionName, Found(App42Server.Matching(dbName, collectionName, key, value)));
			});
		}

		/// <summary>Replaces every document whose key has that value.</summary>
		public void UpdateDocumentByKeyValue(string dbName, string collectionName, string key, string value, string newJsonDoc, App42CallBack callBack)
		{
			App42Server.Call(callBack, () =>
			{
				App42Server.Need(dbName, collectionName, key, newJsonDoc);
				CheckJson(newJsonDoc);
				List<App42Server.DocRec> docs = Found(App42Server.Matching(dbName, collectionName, key, value));
				foreach (App42Server.DocRec d in docs) d.Json = newJsonDoc;
				return new Storage(dbName, collectionName, docs);
			});
		}

		public void UpdateDocumentByDocId(string dbName, string collectionName, string docId, string newJsonDoc, App42CallBack callBack)
		{
			App42Server.Call(callBack, () =>
			{
				App42Server.Need(dbName, collectionName, docId, newJsonDoc);
				CheckJson(newJsonDoc);
				List<App42Server.DocRec> docs = Found(App42Server.Collection(dbName, collectionName).Where(d => d.Id == docId).ToList());
				docs[0].Json = newJsonDoc;
				return new Storage(dbName, collectionName, docs);
			});
		}

		static void CheckJson(string json)
		{
			if (App42Server.ParseObject(json) == null) throw App42Server.Fail(400, 1400, "Passed JSON is not valid: " + json);
		}

		static List<App42Server.DocRec> Found(List<App42Server.DocRec> docs)
		{
			if (docs.Count == 0) throw App42Server.Fail(404, 2601, "No document found.");
			return docs;
		}
	}

	/// <summary>Storage answer: the documents concerned, each with its id.</summary>
	public class Storage : MetaResponse
	{
		internal Storage(string dbName, string collectionName, IEnumerable<App42Server.DocRec> docs)
		{
			var list = new JsonArray();
			foreach (App42Server.DocRec d in docs)
			{
				jsonDocList.Add(new JSONDocument { docId = d.Id, jsonDoc = d.Json });
				JsonObject o = App42Server.ParseObject(d.Json) ?? new JsonObject();
				o["_id"] = new JsonObject { ["$oid"] = d.Id };
				list.Add(o);
			}
			json = App42Server.Js(new JsonObject
			{
				["storage"] = new JsonObject { ["dbName"] = dbName, ["collectionName"] = collectionName, ["jsonDoc"] = list }
			});
		}
	}
}

namespace com.shephertz.app42.paas.sdk.csharp.customcode
{
	/// <summary>Runs the game's server code by name (see App42Server.RunCustomCode); answers a SimpleJSON JSONClass.</summary>
	public class CustomCodeService
	{
		public void RunJavaCode(string name, JSONClass jsonBody, App42CallBack callBack)
		{
			App42Server.Call(callBack, () =>
			{
				App42Server.Need(name);
				// In this stub the named code is answered in-process through
				// App42Server.RunCustomCode, unlike App42, where the custom code deployed under
				// that name runs on the App42 server.
				return App42Server.RunCustomCode(name, jsonBody);
			}, "RunJavaCode " + name);
		}
	}
}

namespace com.shephertz.app42.paas.sdk.csharp.game
{
	/// <summary>Score boards ("games"); RankUpdate custom code fills them.</summary>
	public class ScoreBoardService
	{
		/// <summary>The user's score and rank on the board (3002 unknown board, 3004 no score for the user).</summary>
		public void GetUserRanking(string gameName, string userName, App42CallBack callBack)
		{
			App42Server.Call(callBack, () =>
			{
				App42Server.Need(gameName, userName);
				if (!App42Server.D.Boards.ContainsKey(gameName) || App42Server.D.Boards[gameName].Count == 0)
					throw App42Server.Fail(404, 3002, "Game with the name '" + gameName + "' does not exist.");
				List<KeyValuePair<string, App42Server.ScoreRec>> ranked = App42Server.Ranked(gameName);
				int i = ranked.FindIndex(kv => kv.Key == userName);
				if (i < 0) throw App42Server.Fail(404, 3004, "Scores for the user '" + userName + "' for the game '" + gameName + "' do not exist.");
				App42Server.ScoreRec s = ranked[i].Value;
				return new Game(gameName, new[] { new Game.Score(userName, s.Value, (i + 1).ToString(CultureInfo.InvariantCulture),
					App42Server.Js(new JsonObject { ["nick"] = s.Nick, ["Lan"] = s.Lan })) });
			});
		}
	}

	/// <summary>Score-board answer: the board name and its scores.</summary>
	public class Game : App42Response
	{
		readonly List<Score> scoreList;

		internal Game(string name, IEnumerable<Score> scores)
		{
			scoreList = scores.ToList();
			var arr = new JsonArray();
			foreach (Score s in scoreList) arr.Add(JsonNode.Parse(s.ToString()));
			json = App42Server.Js(new JsonObject { ["game"] = new JsonObject { ["name"] = name, ["scores"] = arr } });
		}

		public IList<Score> GetScoreList() { return scoreList; }

		public class Score : MetaResponse
		{
			readonly string rank;
			readonly double value;

			internal Score(string userName, double value, string rank, string jsonDoc)
			{
				this.value = value;
				this.rank = rank;
				jsonDocList.Add(new JSONDocument { jsonDoc = jsonDoc });
				json = App42Server.Js(new JsonObject
				{
					["userName"] = userName, ["value"] = value, ["rank"] = rank, ["jsonDoc"] = new JsonArray(JsonNode.Parse(jsonDoc)),
				});
			}

			public double GetValue() { return value; }
			public string GetRank() { return rank; }
		}
	}
}

namespace com.shephertz.app42.paas.sdk.csharp.user
{
	/// <summary>Accounts: 2001 name taken, 2002 unknown user or wrong password.</summary>
	public class UserService
	{
		public void CreateUser(string uName, string pwd, string emailAddress, App42CallBack callBack)
		{
			App42Server.Call(callBack, () =>
			{
				App42Server.Need(uName, pwd, emailAddress);
				if (App42Server.D.Users.ContainsKey(uName))
					throw App42Server.Fail(400, 2001, "The request parameters are invalid. Username '" + uName + "' already exists.");
				App42Server.D.Users[uName] = new App42Server.UserRec { Password = pwd, Email = emailAddress };
				return new User(uName, emailAddress, null);
			});
		}

		public void Authenticate(string uName, string pwd, App42CallBack callBack)
		{
			App42Server.Call(callBack, () =>
			{
				App42Server.Need(uName, pwd);
				App42Server.UserRec u;
				if (!App42Server.D.Users.TryGetValue(uName, out u) || u.Password != pwd)
					throw App42Server.Fail(404, 2002, "UserName/Password did not match. Authentication Failed.");
				return new User(uName, u.Email, "session-" + App42Server.NewId());
			});
		}
	}

	public class User : App42Response
	{
		internal User(string userName, string email, string sessionId)
		{
			json = App42Server.Js(new JsonObject { ["user"] = new JsonObject { ["userName"] = userName, ["email"] = email, ["sessionId"] = sessionId } });
		}
	}
}

namespace com.shephertz.app42.paas.sdk.csharp.pushNotification
{
	public class DeviceType
	{
		public static readonly string ANDROID = "ANDROID";
		public static readonly string iOS = "iOS";
	}

	/// <summary>Device tokens per user; a push needs the user's device (1703 when the user has no device).</summary>
	public class PushNotificationService
	{
		public void StoreDeviceToken(string Username, string deviceToken, string deviceType, App42CallBack callBack)
		{
			App42Server.Call(callBack, () =>
			{
				App42Server.Need(Username, deviceToken, deviceType);
				// The token is only kept in App42Server.D.Devices in this stub, unlike App42,
				// which registers it with its push service so notifications can reach the device.
				App42Server.D.Devices[Username] = new[] { deviceToken, deviceType };
				return new PushNotification(Username, deviceToken, deviceType, null);
			});
		}

		public void SendPushMessageToUser(string userName, string message, App42CallBack callBack)
		{
			App42Server.Call(callBack, () =>
			{
				App42Server.Need(userName, message);
				string[] device;
				if (!App42Server.D.Devices.TryGetValue(userName, out device))
					throw App42Server.Fail(404, 1703, "No device token is stored for the user '" + userName + "'.");
				// No notification reaches any device in this stub; it only echoes the stored token
				// and the message, unlike App42, which delivers the push to the user's registered
				// device.
				return new PushNotification(userName, device[0], device[1], message);
			});
		}
	}

	public class PushNotification : App42Response
	{
		internal PushNotification(string userName, string deviceToken, string deviceType, string message)
		{
			json = App42Server.Js(new JsonObject
			{
				["push"] = new JsonObject { ["userName"] = userName, ["deviceToken"] = deviceToken, ["type"] = deviceType, ["message"] = message }
			});
		}
	}
}

namespace com.shephertz.app42.paas.sdk.csharp.timer
{
	/// <summary>Named per-user timers on simulated time; a timer never defined lasts App42Server.TimerSeconds.</summary>
	public class TimerService
	{
		public void StartTimer(string timerName, string userName, App42CallBack callBack)
		{
			App42Server.Call(callBack, () =>
			{
				App42Server.Need(timerName, userName);
				float now = UnityEngine.Time.realtimeSinceStartup;
				// In this stub the length is always App42Server.TimerSeconds and times come from
				// Unity's realtimeSinceStartup, unlike App42, where a timer's length is set when
				// the timer is created and times come from the server clock.
				App42Server.Timers[timerName + "/" + userName] = new[] { now, now + App42Server.TimerSeconds };
				return new Timer(timerName, userName, now, now + App42Server.TimerSeconds, now);
			});
		}

		public void IsTimerActive(string timerName, string userName, App42CallBack callBack)
		{
			App42Server.Call(callBack, () =>
			{
				App42Server.Need(timerName, userName);
				float now = UnityEngine.Time.realtimeSinceStartup;
				float[] t;
				if (!App42Server.Timers.TryGetValue(timerName + "/" + userName, out t)) t = new[] { now, now };
				return new Timer(timerName, userName, t[0], t[1], now);
			});
		}
	}

	public class Timer : App42Response
	{
		internal Timer(string name, string userName, float start, float end, float now)
		{
			json = App42Server.Js(new JsonObject
			{
				["timer"] = new JsonObject
				{
					["name"] = name, ["userName"] = userName, ["timeInSeconds"] = (long)Math.Round(end - start), ["isTimerActive"] = now < end,
					["startTime"] = App42Server.At(start).ToString("o"), ["endTime"] = App42Server.At(end).ToString("o"),
					["currentTime"] = App42Server.At(now).ToString("o"),
				}
			});
		}
	}
}

namespace com.shephertz.app42.paas.sdk.csharp.upload
{
	/// <summary>Files per user: the bytes are copied under PersistentDataPath/app42-files and answered as a file:// URL.</summary>
	public class UploadService
	{
		public void UploadFileForUser(string name, string userName, string filePath, string fileType, string description, App42CallBack callBack)
		{
			App42Server.Call(callBack, () =>
			{
				App42Server.Need(name, userName, filePath, fileType);
				if (!System.IO.File.Exists(filePath)) throw App42Server.Fail(400, 1400, "File '" + filePath + "' does not exist.");
				string dir = System.IO.Path.Combine(UnityEngine.Engine.PersistentDataPath, "app42-files", Safe(userName));
				System.IO.Directory.CreateDirectory(dir);
				string stored = System.IO.Path.Combine(dir, Safe(name));
				System.IO.File.Copy(filePath, stored, true);
				string url = new Uri(System.IO.Path.GetFullPath(stored)).AbsoluteUri;
				return new Upload(new[] { new Upload.File(name, userName, url, description) });
			});
		}

		static string Safe(string s)
		{
			foreach (char c in System.IO.Path.GetInvalidFileNameChars()) s = s.Replace(c, '_');
			return s;
		}
	}

	public class Upload : App42Response
	{
		readonly List<File> fileList;

		internal Upload(IEnumerable<File> files)
		{
			fileList = files.ToList();
			var arr = new JsonArray();
			foreach (File f in fileList)
				arr.Add(new JsonObject { ["name"] = f.GetName(), ["userName"] = f.GetUserName(), ["url"] = f.GetUrl(), ["description"] = f.GetDescription() });
			json = App42Server.Js(new JsonObject { ["upload"] = new JsonObject { ["files"] = arr } });
		}

		public IList<File> GetFileList() { return fileList; }

		public class File
		{
			readonly string name, userName, url, description;
			internal File(string name, string userName, string url, string description)
			{
				this.name = name;
				this.userName = userName;
				this.url = url;
				this.description = description;
			}
			public string GetName() { return name; }
			public string GetUserName() { return userName; }
			public string GetUrl() { return url; }
			public string GetDescription() { return description; }
		}
	}
}
