// Stand-in for the App42 SDK services only the test screens use (gifts, message queues, social linking) and their answer types.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

namespace com.shephertz.app42.paas.sdk.csharp.gift
{
	/// <summary>
	/// Gifts with per-user counts and requests. Error codes: 4800 name taken, 4801 no such gift, 4802 no such
	/// request, 4803 not enough gifts.
	/// </summary>
	public class GiftService
	{
		static App42Server.GiftRec Find(string giftName)
		{
			App42Server.GiftRec g;
			if (!App42Server.D.Gifts.TryGetValue(giftName ?? "", out g))
				throw App42Server.Fail(404, 4801, "Gift with the name '" + giftName + "' does not exist.");
			return g;
		}

		static void Add(App42Server.GiftRec g, string user, int n)
		{
			int c;
			g.Counts.TryGetValue(user, out c);
			if (c + n < 0) throw App42Server.Fail(400, 4803, "User '" + user + "' does not have enough '" + g.Name + "' gifts.");
			g.Counts[user] = c + n;
		}

		static List<App42Server.GiftReq> NewRequests(string giftName, string sender, IList<string> recipients, string message, string type)
		{
			var made = new List<App42Server.GiftReq>();
			foreach (string r in recipients ?? new List<string>())
			{
				var q = new App42Server.GiftReq { Id = App42Server.NewId(), Gift = giftName, Sender = sender, Recipient = r, Message = message, Type = type };
				App42Server.D.GiftRequests.Add(q);
				made.Add(q);
			}
			return made;
		}

		/// <summary>Takes the request addressed to userName off the list.</summary>
		static App42Server.GiftReq Take(string requestId, string userName)
		{
			App42Server.GiftReq q = App42Server.D.GiftRequests.Find(x => x.Id == requestId && x.Recipient == userName);
			if (q == null) throw App42Server.Fail(404, 4802, "Request '" + requestId + "' for the user '" + userName + "' does not exist.");
			App42Server.D.GiftRequests.Remove(q);
			return q;
		}

		public void CreateGift(string giftName, string giftIcon, string displayName, string description, string tag, App42CallBack callBack)
		{
			App42Server.Call(callBack, () =>
			{
				App42Server.Need(giftName, displayName);
				if (App42Server.D.Gifts.ContainsKey(giftName)) throw App42Server.Fail(400, 4800, "Gift with the name '" + giftName + "' already exists.");
				var g = new App42Server.GiftRec { Name = giftName, Icon = giftIcon, DisplayName = displayName, Description = description, Tag = tag, CreatedOn = App42Server.Now };
				App42Server.D.Gifts[giftName] = g;
				return new Gift(g, null);
			});
		}

		public void DistributeGifts(string giftName, IList<string> recipients, int count, App42CallBack callBack)
		{
			App42Server.Call(callBack, () =>
			{
				App42Server.GiftRec g = Find(giftName);
				IList<string> to = recipients ?? new List<string>();
				foreach (string r in to) Add(g, r, count);
				return new Gift(g, new JsonObject { ["distributed"] = new JsonArray(to.Select(r => (JsonNode)r).ToArray()), ["count"] = count });
			});
		}

		/// <summary>The sender gives one gift to each recipient (a "send" request they accept or reject).</summary>
		public void SendGift(string giftName, string sender, IList<string> recipients, string message, App42CallBack callBack)
		{
			App42Server.Call(callBack, () =>
			{
				App42Server.GiftRec g = Find(giftName);
				Add(g, sender, -(recipients == null ? 0 : recipients.Count));
				return new Gift(g, Requests(NewRequests(giftName, sender, recipients, message, "send")));
			});
		}

		/// <summary>The sender asks each recipient for one gift.</summary>
		public void RequestGift(string giftName, string sender, IList<string> recipients, string message, App42CallBack callBack)
		{
			App42Server.Call(callBack, () =>
			{
				App42Server.GiftRec g = Find(giftName);
				return new Gift(g, Requests(NewRequests(giftName, sender, recipients, message, "request")));
			});
		}

		public void GetGiftRequest(string giftName, string userName, App42CallBack callBack)
		{
			App42Server.Call(callBack, () =>
			{
				App42Server.GiftRec g = Find(giftName);
				List<App42Server.GiftReq> mine = App42Server.D.GiftRequests.FindAll(q => q.Gift == giftName && q.Recipient == userName);
				if (mine.Count == 0) throw App42Server.Fail(404, 4802, "No request of '" + giftName + "' for the user '" + userName + "'.");
				return new Gift(g, Requests(mine));
			});
		}

		/// <summary>A "send" request gives the gift to the recipient; a "request" one moves a gift from the recipient to the sender.</summary>
		public void AcceptGiftRequest(string requestId, string userName, App42CallBack callBack)
		{
			App42Server.Call(callBack, () =>
			{
				App42Server.GiftReq q = Take(requestId, userName);
				App42Server.GiftRec g = Find(q.Gift);
				if (q.Type == "request")
				{
					Add(g, userName, -1);
					Add(g, q.Sender, 1);
				}
				else Add(g, userName, 1);
				return new Gift(g, Requests(new[] { q }, "accepted"));
			});
		}

		/// <summary>A rejected "send" request returns the gift to its sender.</summary>
		public void RejectGiftRequest(string requestId, string userName, App42CallBack callBack)
		{
			App42Server.Call(callBack, () =>
			{
				App42Server.GiftReq q = Take(requestId, userName);
				App42Server.GiftRec g = Find(q.Gift);
				if (q.Type == "send") Add(g, q.Sender, 1);
				return new Gift(g, Requests(new[] { q }, "rejected"));
			});
		}

		public void RemoveGift(string requestId, string userName, App42CallBack callBack)
		{
			App42Server.Call(callBack, () =>
			{
				App42Server.GiftReq q = Take(requestId, userName);
				return new Gift(Find(q.Gift), Requests(new[] { q }, "removed"));
			});
		}

		/// <summary>Answers an IList&lt;Gift&gt;, as the SDK does for lists.</summary>
		public void GetAllGifts(App42CallBack callBack)
		{
			App42Server.Call(callBack, () => List(App42Server.D.Gifts.Values));
		}

		public void GetGiftsByTag(string tagName, App42CallBack callBack)
		{
			App42Server.Call(callBack, () => List(App42Server.D.Gifts.Values.Where(g => g.Tag == tagName)));
		}

		public void GetGiftCount(string giftName, string userName, App42CallBack callBack)
		{
			App42Server.Call(callBack, () =>
			{
				App42Server.GiftRec g = Find(giftName);
				int c;
				g.Counts.TryGetValue(userName ?? "", out c);
				return new Gift(g, new JsonObject { ["userName"] = userName, ["count"] = c });
			});
		}

		public void GetGiftByName(string giftName, App42CallBack callBack)
		{
			App42Server.Call(callBack, () => new Gift(Find(giftName), null));
		}

		public void DeleteGiftByName(string giftName, App42CallBack callBack)
		{
			App42Server.Call(callBack, () =>
			{
				App42Server.GiftRec g = Find(giftName);
				App42Server.D.Gifts.Remove(giftName);
				App42Server.D.GiftRequests.RemoveAll(q => q.Gift == giftName);
				return new Gift(g, new JsonObject { ["deleted"] = true });
			});
		}

		// The list answers as the game's GiftResponse reads them: one Gift (the first) naming them all.
		static Gift List(IEnumerable<App42Server.GiftRec> gifts)
		{
			List<App42Server.GiftRec> list = gifts.ToList();
			if (list.Count == 0) throw App42Server.Fail(404, 4801, "No gift found.");
			return new Gift(list[0], new JsonObject { ["gifts"] = new JsonArray(list.Select(g => (JsonNode)g.Name).ToArray()) });
		}

		static JsonObject Requests(IEnumerable<App42Server.GiftReq> qs, string status = "pending")
		{
			var arr = new JsonArray();
			foreach (App42Server.GiftReq q in qs)
				arr.Add(new JsonObject
				{
					["requestId"] = q.Id, ["sender"] = q.Sender, ["recipient"] = q.Recipient, ["message"] = q.Message, ["type"] = q.Type, ["status"] = status,
				});
			return new JsonObject { ["requests"] = arr };
		}
	}

	public class Gift : App42Response
	{
		readonly App42Server.GiftRec g;

		internal Gift(App42Server.GiftRec g, JsonObject extra)
		{
			this.g = g;
			var o = new JsonObject
			{
				["name"] = g.Name, ["displayName"] = g.DisplayName, ["icon"] = g.Icon, ["description"] = g.Description, ["tag"] = g.Tag,
				["createdOn"] = g.CreatedOn.ToString("o"),
			};
			if (extra != null)
				foreach (KeyValuePair<string, JsonNode> kv in extra.ToList()) { extra.Remove(kv.Key); o[kv.Key] = kv.Value; }
			json = App42Server.Js(new JsonObject { ["gift"] = o });
		}

		public string GetName() { return g.Name; }
		public string GetDisplayName() { return g.DisplayName; }
		public string GetIcon() { return g.Icon; }
		public string GetDescription() { return g.Description; }
		public string GetTag() { return g.Tag; }
		public DateTime GetCreatedOn() { return g.CreatedOn; }
	}
}

namespace com.shephertz.app42.paas.sdk.csharp.message
{
	/// <summary>Pull queues for the run (simulated time). Error codes: 2400 queue exists, 2401 no such queue, 2402 no message.</summary>
	public class QueueService
	{
		static App42Server.QueueRec Find(string queueName)
		{
			App42Server.QueueRec q;
			if (!App42Server.Queues.TryGetValue(queueName ?? "", out q))
				throw App42Server.Fail(404, 2401, "Queue with the name '" + queueName + "' does not exist.");
			// In this stub expired messages are purged on each lookup by Unity's
			// realtimeSinceStartup, unlike App42, where the server drops expired messages by its
			// own clock.
			float now = UnityEngine.Time.realtimeSinceStartup;
			q.Messages.RemoveAll(m => m.ExpireAt <= now);
			return q;
		}

		public void CreatePullQueue(string queueName, string queueDescription, App42CallBack callBack)
		{
			App42Server.Call(callBack, () =>
			{
				App42Server.Need(queueName);
				if (App42Server.Queues.ContainsKey(queueName)) throw App42Server.Fail(400, 2400, "Queue with the name '" + queueName + "' already exists.");
				var q = new App42Server.QueueRec { Description = queueDescription };
				App42Server.Queues[queueName] = q;
				return new Queue(queueName, q, new App42Server.MsgRec[0]);
			});
		}

		/// <summary>exp is the message's life in milliseconds.</summary>
		public void SendMessage(string queueName, string msg, long exp, App42CallBack callBack)
		{
			App42Server.Call(callBack, () =>
			{
				App42Server.QueueRec q = Find(queueName);
				string id = App42Server.NewId();
				var m = new App42Server.MsgRec { Id = id, Correlation = "c" + id, Payload = msg, ExpireAt = UnityEngine.Time.realtimeSinceStartup + exp / 1000f };
				q.Messages.Add(m);
				return new Queue(queueName, q, new[] { m });
			});
		}

		/// <summary>Takes the oldest message off the queue.</summary>
		public void ReceiveMessage(string queueName, long receiveTimeOut, App42CallBack callBack)
		{
			App42Server.Call(callBack, () =>
			{
				App42Server.QueueRec q = Find(queueName);
				// receiveTimeOut is ignored in this stub, so an empty queue fails at once with
				// 2402, unlike App42, which waits up to that many milliseconds for a message to
				// arrive.
				if (q.Messages.Count == 0) throw App42Server.Fail(404, 2402, "No message on the queue '" + queueName + "'.");
				App42Server.MsgRec m = q.Messages[0];
				q.Messages.RemoveAt(0);
				return new Queue(queueName, q, new[] { m });
			});
		}

		/// <summary>Takes every message off the queue.</summary>
		public void GetMessages(string queueName, long receiveTimeOut, App42CallBack callBack)
		{
			App42Server.Call(callBack, () =>
			{
				App42Server.QueueRec q = Find(queueName);
				// As with ReceiveMessage, this stub does not wait out receiveTimeOut before
				// failing on an empty queue, unlike App42.
				if (q.Messages.Count == 0) throw App42Server.Fail(404, 2402, "No message on the queue '" + queueName + "'.");
				App42Server.MsgRec[] all = q.Messages.ToArray();
				q.Messages.Clear();
				return new Queue(queueName, q, all);
			});
		}

		/// <summary>Lists the waiting messages without taking them.</summary>
		public void PendingMessages(string queueName, App42CallBack callBack)
		{
			App42Server.Call(callBack, () =>
			{
				App42Server.QueueRec q = Find(queueName);
				return new Queue(queueName, q, q.Messages.ToArray());
			});
		}
	}

	public class Queue : App42Response
	{
		readonly string queueName, description;
		readonly List<Message> messageList;

		internal Queue(string queueName, App42Server.QueueRec q, IEnumerable<App42Server.MsgRec> messages)
		{
			this.queueName = queueName;
			description = q.Description;
			messageList = messages.Select(m => new Message(m.Correlation, m.Id, m.Payload)).ToList();
			var arr = new JsonArray();
			foreach (Message m in messageList)
				arr.Add(new JsonObject { ["correlationId"] = m.GetCorrelationId(), ["messageId"] = m.GetMessageId(), ["payLoad"] = m.GetPayLoad() });
			json = App42Server.Js(new JsonObject
			{
				["queue"] = new JsonObject { ["queueName"] = queueName, ["queueType"] = GetQueueType(), ["description"] = description, ["messages"] = arr }
			});
		}

		public string GetQueueName() { return queueName; }
		public string GetQueueType() { return "PULL"; }
		public string GetDescription() { return description; }
		public IList<Message> GetMessageList() { return messageList; }

		public class Message
		{
			readonly string correlationId, messageId, payLoad;
			internal Message(string correlationId, string messageId, string payLoad)
			{
				this.correlationId = correlationId;
				this.messageId = messageId;
				this.payLoad = payLoad;
			}
			public string GetCorrelationId() { return correlationId; }
			public string GetMessageId() { return messageId; }
			public string GetPayLoad() { return payLoad; }
		}
	}
}

namespace com.shephertz.app42.paas.sdk.csharp.social
{
	/// <summary>
	/// A sign-in service that only records links (Facebook, Twitter, LinkedIn tokens per user) and answers from
	/// those records; statuses and posts are answered, not kept. Friends are the other users linked to Facebook.
	/// 3700: not linked / unknown token.
	/// </summary>
	public class SocialService
	{
		static App42Server.SocialRec Rec(string userName)
		{
			App42Server.SocialRec r;
			if (!App42Server.D.Social.TryGetValue(userName, out r)) App42Server.D.Social[userName] = r = new App42Server.SocialRec();
			return r;
		}

		static App42Server.SocialRec Linked(string userName, Func<App42Server.SocialRec, string> token, string network)
		{
			App42Server.SocialRec r;
			if (userName == null || !App42Server.D.Social.TryGetValue(userName, out r) || token(r) == null)
				throw App42Server.Fail(404, 3700, "User '" + userName + "' is not linked with " + network + ".");
			return r;
		}

		static string ByToken(string accessToken)
		{
			string user = App42Server.D.Social.Where(kv => kv.Value.Facebook != null && kv.Value.Facebook == accessToken).Select(kv => kv.Key).FirstOrDefault();
			if (user == null) throw App42Server.Fail(404, 3700, "The Facebook access token is not linked with any user.");
			return user;
		}

		static Social Answer(string userName, JsonObject extra)
		{
			return new Social(userName, Rec(userName).Facebook, extra);
		}

		static JsonObject Friends(string userName)
		{
			var arr = new JsonArray();
			// In this stub the friends are simply the other users linked to Facebook, unlike
			// App42, which fetches the user's actual friend list from Facebook.
			foreach (string u in App42Server.D.Social.Where(kv => kv.Key != userName && kv.Value.Facebook != null).Select(kv => kv.Key)) arr.Add(u);
			return new JsonObject { ["friends"] = arr };
		}

		static JsonObject Post(string network, string text)
		{
			return new JsonObject { ["posted"] = network + ": " + text };
		}

		public void LinkUserFacebookAccount(string userName, string accessToken, App42CallBack callBack)
		{
			App42Server.Call(callBack, () =>
			{
				App42Server.Need(userName, accessToken);
				Rec(userName).Facebook = accessToken;
				return Answer(userName, null);
			});
		}

		public void LinkUserFacebookAccount(string userName, string accessToken, string appId, string appSecret, App42CallBack callBack)
		{
			// appId and appSecret are dropped in this stub, unlike App42, which sends them with
			// the link request.
			LinkUserFacebookAccount(userName, accessToken, callBack);
		}

		public void LinkUserTwitterAccount(string userName, string accessToken, string accessTokenSecret, App42CallBack callBack)
		{
			App42Server.Call(callBack, () =>
			{
				App42Server.Need(userName, accessToken, accessTokenSecret);
				Rec(userName).Twitter = accessToken;
				return Answer(userName, new JsonObject { ["twitter"] = "linked" });
			});
		}

		public void LinkUserTwitterAccount(string userName, string accessToken, string accessTokenSecret, string consumerKey, string consumerSecret, App42CallBack callBack)
		{
			// consumerKey and consumerSecret are dropped in this stub, unlike App42, which sends
			// them with the link request.
			LinkUserTwitterAccount(userName, accessToken, accessTokenSecret, callBack);
		}

		public void LinkUserLinkedInAccount(string userName, string accessToken, string accessTokenSecret, App42CallBack callBack)
		{
			App42Server.Call(callBack, () =>
			{
				App42Server.Need(userName, accessToken, accessTokenSecret);
				Rec(userName).LinkedIn = accessToken;
				return Answer(userName, new JsonObject { ["linkedin"] = "linked" });
			});
		}

		public void LinkUserLinkedInAccount(string userName, string accessToken, string accessTokenSecret, string apiKey, string secretKey, App42CallBack callBack)
		{
			// apiKey and secretKey are dropped in this stub, unlike App42, which sends them with
			// the link request.
			LinkUserLinkedInAccount(userName, accessToken, accessTokenSecret, callBack);
		}

		public void UpdateFacebookStatus(string userName, string status, App42CallBack callBack)
		{
			App42Server.Call(callBack, () =>
			{
				Linked(userName, r => r.Facebook, "Facebook");
				// Nothing is posted in this stub; the answer only echoes the status, unlike App42,
				// which updates the user's status on Facebook.
				return Answer(userName, Post("facebook status", status));
			});
		}

		public void UpdateTwitterStatus(string userName, string status, App42CallBack callBack)
		{
			App42Server.Call(callBack, () =>
			{
				Linked(userName, r => r.Twitter, "Twitter");
				// Nothing is posted to Twitter in this stub, unlike App42; the status is only
				// echoed.
				return Answer(userName, Post("twitter status", status));
			});
		}

		public void UpdateLinkedInStatus(string userName, string status, App42CallBack callBack)
		{
			App42Server.Call(callBack, () =>
			{
				Linked(userName, r => r.LinkedIn, "LinkedIn");
				// Nothing is posted to LinkedIn in this stub, unlike App42; the status is only
				// echoed.
				return Answer(userName, Post("linkedin status", status));
			});
		}

		public void GetFacebookFriendsFromLinkUser(string userName, App42CallBack callBack)
		{
			App42Server.Call(callBack, () =>
			{
				Linked(userName, r => r.Facebook, "Facebook");
				return Answer(userName, Friends(userName));
			});
		}

		public void GetFacebookFriendsFromAccessToken(string accessToken, App42CallBack callBack)
		{
			App42Server.Call(callBack, () =>
			{
				string user = ByToken(accessToken);
				return Answer(user, Friends(user));
			});
		}

		public void GetFacebookProfile(string accessToken, App42CallBack callBack)
		{
			App42Server.Call(callBack, () =>
			{
				string user = ByToken(accessToken);
				// In this stub the profile's id and name are both the linked user name, unlike
				// App42, which reads the profile from Facebook.
				return Answer(user, new JsonObject { ["profile"] = new JsonObject { ["id"] = user, ["name"] = user } });
			});
		}

		/// <summary>Profiles of the ids that are users linked to Facebook.</summary>
		public void GetFacebookProfilesFromIds(IList<string> facebookIds, App42CallBack callBack)
		{
			App42Server.Call(callBack, () =>
			{
				var arr = new JsonArray();
				foreach (string id in (facebookIds ?? new List<string>()).Distinct())
				{
					App42Server.SocialRec r;
					// Only ids that are user names linked here get a profile, again with the name
					// as the id, unlike App42, which looks the ids up on Facebook.
					if (App42Server.D.Social.TryGetValue(id, out r) && r.Facebook != null) arr.Add(new JsonObject { ["id"] = id, ["name"] = id });
				}
				return new Social(null, null, new JsonObject { ["profiles"] = arr });
			});
		}

		public void FacebookLinkPost(string accessToken, string link, string message, App42CallBack callBack)
		{
			App42Server.Call(callBack, () =>
			{
				string user = ByToken(accessToken);
				// No link is posted to Facebook in this stub, unlike App42; the text is only
				// echoed.
				return Answer(user, Post("facebook link", link + " " + message));
			});
		}

		public void FacebookLinkPostWithCustomThumbnail(string accessToken, string link, string thumbnail, string name, string message, string description, App42CallBack callBack)
		{
			App42Server.Call(callBack, () =>
			{
				string user = ByToken(accessToken);
				return Answer(user, Post("facebook link", link + " " + name + " " + message + " " + description + " " + thumbnail));
			});
		}

		public void FacebookPublishStream(string accessToken, string name, string filePath, string message, App42CallBack callBack)
		{
			App42Server.Call(callBack, () =>
			{
				string user = ByToken(accessToken);
				// Nothing is uploaded or published in this stub, unlike App42, which publishes the
				// file to the user's Facebook stream; only the name, path and message are echoed.
				return Answer(user, Post("facebook stream", name + " " + filePath + " " + message));
			});
		}
	}

	public class Social : App42Response
	{
		readonly string userName, facebookAccessToken;

		internal Social(string userName, string facebookAccessToken, JsonObject extra)
		{
			this.userName = userName;
			this.facebookAccessToken = facebookAccessToken;
			var o = new JsonObject { ["userName"] = userName, ["facebookLinked"] = facebookAccessToken != null };
			if (extra != null)
				foreach (KeyValuePair<string, JsonNode> kv in extra.ToList()) { extra.Remove(kv.Key); o[kv.Key] = kv.Value; }
			json = App42Server.Js(new JsonObject { ["social"] = o });
		}

		public string GetUserName() { return userName; }
		public string GetFacebookAccessToken() { return facebookAccessToken; }
	}
}
