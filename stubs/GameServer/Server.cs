// Stand-in of the game's server: answers the client's requests (HTTP POST to /Method with a JSON
// body {"uid","key","args"}) from a player file, as {"response":{...}} or
// {"error":{"code","message","fatal"}}. It keeps no game rules: other requests are accepted as they
// come (with the answer, or the answers in turn, that the player file's "Answers" holds for the
// method, if any), and real-money purchases are answered unpaid.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using System.Threading;

namespace GameServer
{
	public class Server : IDisposable
	{
		/// <summary>
		/// Seconds a place in the login queue takes.
		/// </summary>
		private const int SecondsPerPlace = 2;

		private readonly HttpListener _listener = new HttpListener();
		private readonly JsonObject _player;
		/// <summary>The player file's answers as this login gets them: each login starts them afresh.</summary>
		private JsonObject _answers;
		private readonly object _lock = new object();
		private int _queue;

		/// <summary>
		/// prefix is "http://127.0.0.1:PORT/"; player is the player file's text; queue the number
		/// of players ahead in the login queue.
		/// </summary>
		public Server(string prefix, string player, int queue)
		{
			_listener.Prefixes.Add(prefix);
			// "{host}/" in the player file stands for the stand-in's own address (its ping address).
			_player = JsonNode.Parse(player.Replace("{host}/", prefix)).AsObject();
			_queue = queue;
		}

		public void Start()
		{
			_listener.Start();
			new Thread(Listen) { IsBackground = true }.Start();
		}

		public void Dispose()
		{
			_listener.Close();
		}

		private void Listen()
		{
			while (_listener.IsListening)
			{
				HttpListenerContext context;
				try
				{
					context = _listener.GetContext();
				}
				catch (HttpListenerException)
				{
					return;
				}
				catch (ObjectDisposedException)
				{
					return;
				}
				ThreadPool.QueueUserWorkItem(delegate { Serve(context); });
			}
		}

		private void Serve(HttpListenerContext context)
		{
			string method = context.Request.Url.AbsolutePath.Trim('/');
			string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
			JsonObject args = new JsonObject();
			try
			{
				JsonObject request = JsonNode.Parse(body).AsObject();
				if (request["args"] is JsonObject)
					args = (JsonObject)request["args"];
			}
			catch (Exception)
			{
			}
			Console.WriteLine("{0} {1}", method, args.ToJsonString());
			JsonObject answer;
			lock (_lock)
			{
				answer = Answer(method, args);
			}
			byte[] bytes = Encoding.UTF8.GetBytes(answer.ToJsonString());
			try
			{
				context.Response.ContentType = "application/json";
				context.Response.OutputStream.Write(bytes, 0, bytes.Length);
				context.Response.Close();
			}
			catch (Exception e)
			{
				Console.WriteLine("{0}: answer not delivered ({1})", method, e.Message);
			}
		}

		private JsonObject Answer(string method, JsonObject args)
		{
			switch (method)
			{
				case "Login":
				case "SnLogin":
				case "ZzLogin":
					_player["UserInfo"]["LoginKey"] = Guid.NewGuid().ToString("N");
					_answers = _player["Answers"] == null ? null : _player["Answers"].DeepClone().AsObject();
					return Response(new JsonObject { { "UserInfo", Part("UserInfo") } });
				case "AuthorizationRequest":
					return Response(Authorization());
				case "CheckNicknameRequest":
					return CheckNickname((string)args["nickname"]) ?? Response(new JsonObject());
				case "ChangeNicknameRequest":
				case "ChangeNickname":
					JsonObject refused = CheckNickname((string)args["nickname"]);
					if (refused != null)
						return refused;
					_player["UserInfo"]["Nickname"] = (string)args["nickname"];
					return Response(new JsonObject { { "UserInfo", new JsonObject { { "Nickname", (string)args["nickname"] } } } });
				case "ActivateAccountRequest":
					_player["UserInfo"]["Fraction"] = (string)args["fraction"];
					_player["ActivationRequired"] = false;
					return Response(Authorization());
				case "QueueLoginRequest":
					return Response(Queue());
				case "QueuePollRequest":
					Monitor.Wait(_lock, Math.Min(SecondsPerPlace, Math.Max((int)args["timeout"] - 1, 0)) * 1000);
					if (_queue > 0)
						_queue--;
					return Response(Queue());
				case "KeepaliveRequest":
					// The server time, with what the player file's answers hold for the keepalive.
					JsonObject alive = Held(method) ?? new JsonObject();
					if (alive["ModelData"] == null)
						alive["ModelData"] = new JsonObject();
					alive["ModelData"]["ServerTime"] = Now();
					return Response(alive);
				case "BuySteamItem":
				case "ConfirmSteamItem":
				case "ReserveAmount":
				case "ConfirmWriteOff":
				case "WriteOff":
				case "Replenish":
					return Error(402, "Payment required: the purchase is not paid");
				case "BuyGarrezaItem":
					return Error(412, "Payment required: no account points");
				case "TestEC":
					return Error((int)args["ec"], (string)args["message"]);
				default:
					return Response(Held(method) ?? new JsonObject());
			}
		}

		/// <summary>
		/// The player file may hold the answer a request gets, as the client reads it, or a list of
		/// the answers it gets in turn (the last one stays); null when it holds none.
		/// </summary>
		private JsonObject Held(string method)
		{
			JsonObject answers = _answers;
			if (answers == null || answers[method] == null)
				return null;
			JsonNode answer = answers[method];
			JsonArray inTurn = answer as JsonArray;
			if (inTurn != null)
			{
				answer = inTurn[0];
				if (inTurn.Count > 1)
					inTurn.RemoveAt(0);
			}
			JsonObject reply = answer.DeepClone().AsObject();
			StartTimes(reply["ModelData"]);
			return reply;
		}

		/// <summary>
		/// The whole player, or only who he is while his account waits for activation.
		/// </summary>
		private JsonObject Authorization()
		{
			if ((bool)_player["ActivationRequired"])
			{
				return new JsonObject
				{
					{ "UserInfo", Part("UserInfo") }, { "NicknameRegexes", Part("NicknameRegexes") }, { "ActivationRequired", true },
				};
			}
			JsonObject all = _player.DeepClone().AsObject();
			all.Remove("ActivationRequired");
			all.Remove("Answers");
			all["ModelData"]["ServerTime"] = Now();
			StartTimes(all["ModelData"]);
			return all;
		}

		/// <summary>
		/// A building's StartTime in the player file is the seconds before the login (or the
		/// answer) it started.
		/// </summary>
		private void StartTimes(JsonNode modelData)
		{
			if (modelData == null || modelData["ConstructionsKeeper"] == null)
				return;
			foreach (JsonNode construction in modelData["ConstructionsKeeper"].AsArray())
			{
				if (construction["StartTime"] != null)
				{
					construction["StartTime"] = Now() - (long)construction["StartTime"];
				}
			}
		}

		private JsonObject Queue()
		{
			if (_queue > 0)
				return new JsonObject { { "Queue", new JsonObject { { "length", _queue }, { "time", _queue * SecondsPerPlace } } } };
			return new JsonObject
			{
				{ "Queue", new JsonObject { { "server", "127.0.0.1" }, { "token", Guid.NewGuid().ToString("N") }, { "secret", Guid.NewGuid().ToString("N") } } },
			};
		}

		/// <summary>
		/// Null when the nickname matches none of the player file's patterns (what a name must not
		/// hold, as the client reads them) and no friend has it; otherwise the error answer.
		/// </summary>
		private JsonObject CheckNickname(string nickname)
		{
			foreach (JsonNode pattern in _player["NicknameRegexes"].AsArray())
			{
				if (nickname == null || Regex.IsMatch(nickname, (string)pattern))
					return Error(101, "Nickname not allowed");
			}
			foreach (JsonNode friend in _player["FriendsData"].AsArray())
			{
				if ((string)friend["nickName"] == nickname)
					return Error(102, "Nickname taken");
			}
			return null;
		}

		private JsonNode Part(string name)
		{
			return _player[name].DeepClone();
		}

		private static long Now()
		{
			return DateTimeOffset.UtcNow.ToUnixTimeSeconds();
		}

		private static JsonObject Response(JsonObject response)
		{
			return new JsonObject { { "response", response } };
		}

		private static JsonObject Error(int code, string message)
		{
			return new JsonObject { { "error", new JsonObject { { "code", code }, { "message", message }, { "fatal", false } } } };
		}
	}
}
