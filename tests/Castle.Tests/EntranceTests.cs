/*
 * Runs the entrance and the game session against a game server that each test starts itself:
 * login, the login queue, side and name choice, keepalives, pings, server errors, lost connections
 * and quitting. Connect loads the login scene, switches the private config fields to online mode,
 * then starts a server whose player JSON the test's change delegate edits. The server is kept in
 * _stand so a test can stop it and start a new one at the same address, and Dispose stops
 * whichever one is left. Logged asserts on the shared text log and prints the whole log on
 * failure.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text.Json.Nodes;
using Flash;
using Lobby.Tools;
using Player;
using UnityEngine;
using Xunit;

namespace Castle.Tests
{
	/// <summary>The entrance and the session against the game server stand-in: login, queue, side choice, keepalive, ping, errors, quit.</summary>
	public class EntranceTests : EngineTest, IDisposable
	{
		/// <summary>
		/// All side-choice controls live under this path.
		/// </summary>
		private const string Side = "selectFraction/choiseFraction_pnl/";
		/// <summary>
		/// Replaced whenever a test restarts the server, and always the one Dispose stops.
		/// </summary>
		private GameServer.Server _stand;

		[Fact]
		public void OnlineStartLogsInToTheServerAndShowsThePlayersModel()
		{
			StartOnline(0);

			Assert.Equal("Lord Tester", ((TextField)FlashDisplay.Find("main/mainWidget_mc/name_txt")).Text);
			Assert.Equal("5000", ((TextField)FlashDisplay.Find("main/resources_mc/silver/value_txt")).Text);
			// 420 fame is past level 4's 300 and short of level 5's 500.
			Assert.Equal("4", ((TextField)FlashDisplay.Find("main/mainWidget_mc/level_txt")).Text);
			Logged("Request SnLogin");
		}

		[Fact]
		public void ANewAccountPicksASideAndANameTheServerAcceptsThenItIsActivatedInThatSidesCastle()
		{
			// NewAccount makes the server require activation with an empty nickname.
			Connect(0, NewAccount);
			PickSideAndName("doctSimbol_btn", "Sir Newcomer");
			WaitFor(() => Text("selectFraction/dialog_pnl/dialog_txt").Contains("Sir Newcomer"));

			ClickControl("selectFraction/dialog_pnl/yes_btn");
			WaitFor(() => UnityEngine.Object.FindObjectOfType(typeof(ComponentsLoadingManager)) == null);
			Seconds(1f);

			// Picking doctSimbol_btn leads to the CastleB scene and the TECHNOCRAT fraction in the
			// activation request.
			Assert.Equal("CastleB", Application.loadedLevelName);
			Assert.Equal("Sir Newcomer", Text("main/mainWidget_mc/name_txt"));
			Logged("Request ActivateAccountRequest: {\"uid\":1001,\"key\":");
			Logged("\"args\":{\"fraction\":\"TECHNOCRAT\"}");
		}

		[Fact]
		public void ANameWithForbiddenCharactersIsRefusedOnTheSpotAndATakenOneByTheServer()
		{
			Connect(0, NewAccount);
			// A name with forbidden characters is refused by the client; the request log never
			// holds it.
			PickSideAndName("adornSimbol_btn", "Sir <b>");
			Assert.Equal("The name contains characters that are not allowed.", Text(Side + "errorMessage_txt"));
			Assert.Equal(UILocalization.TextResources.SelectFractionWrongSymbols, Text("selectFraction/dialog_pnl/dialog_txt"));
			ClickControl("selectFraction/dialog_pnl/ok_btn");

			// The field is cleared before the next name, so the names are not joined.
			FlashDisplay.Focus((TextField)FlashDisplay.Find(Side + "inputTextPlayerName_mc/txt"));
			((TextField)FlashDisplay.Find(Side + "inputTextPlayerName_mc/txt")).Text = "";
			Input.Type("Morgana");
			Frames(2);
			ClickControl(Side + "play_btn");
			// The server refuses this name, and its error code 102 is added in parentheses.
			WaitFor(() => Text("selectFraction/dialog_pnl/dialog_txt") == "Nickname taken (102)");
			ClickControl("selectFraction/dialog_pnl/ok_btn");

			Assert.DoesNotContain("\"nickname\":\"Sir", Log.ToString());
			Assert.True(FlashDisplay.Find(Side + "play_btn").Visible);
			Assert.DoesNotContain("ActivateAccountRequest", Log.ToString());
		}

		[Fact]
		public void TheLoginQueueShowsThePlaceAndTheWaitThenTheClientLogsIn()
		{
			Connect(2, delegate(JsonObject player) { });
			// At place 2 the expected wait is under a minute, so the time shows
			// LessMinuteTimeText.
			WaitFor(() => Text("loginQueue/login_queue_mc/queue_count_text") == "2");
			Assert.Equal(UILocalization.TextResources.LessMinuteTimeText, Text("loginQueue/login_queue_mc/time_count_text"));

			WaitFor(() => UnityEngine.Object.FindObjectOfType(typeof(ComponentsLoadingManager)) == null);

			Assert.Null(FlashDisplay.Find("loginQueue"));
			Logged("Request QueuePollRequest");
			Logged("Request SnLogin");
		}

		[Fact]
		public void TheQueuesExitButtonGivesUpThePlaceBeforeTheProgramEnds()
		{
			Connect(40, delegate(JsonObject player) { });
			WaitFor(() => Text("loginQueue/login_queue_mc/queue_count_text") == "40");
			// At place 40 the time shows as "00:01".
			Assert.Equal("00:01", Text("loginQueue/login_queue_mc/time_count_text"));

			// The cancel waits for the poll on its way; the quit gives it 5 s of real time.
			ClickControl("loginQueue/out_btn");
			// The wait sleeps real time each frame because the quit waits 5 s of real time for the
			// cancel answer.
			while (!EngineLoop.HasQuit)
			{
				System.Threading.Thread.Sleep((int)(Step * 1000));
				Frames(1);
			}

			Logged("Answer QueueCancel (200 OK");
			Assert.DoesNotContain("Request SnLogin", Log.ToString());
		}

		[Fact]
		public void ClosingTheWindowLogsOutAndTheProgramEndsWithTheServersAnswer()
		{
			StartOnline(0);

			// The client cancels the close and sends the logout; its answer may come by the next frame.
			EngineLoop.CloseWindow();
			Assert.False(EngineLoop.HasQuit, Log.ToString());
			WaitFor(() => EngineLoop.HasQuit);

			Logged("Answer Logout (200 OK");
			// The next start logs in with the login key that the quit stored.
			string key = Accessor.ActionManager.UserInfo.LoginKey;
			EngineLoop.Reset();
			// With the cached key cleared in memory, the new login must use the key the quit
			// stored, with uid -1.
			Lobby.Configs.CachedConfig.LoginKey = null;
			StartOnline(0);
			Logged("Request SnLogin: {\"uid\":-1,\"key\":\"" + key + "\"");
		}

		[Fact]
		public void NumberedKeepalivesKeepTheSessionAndTheModelClockRunsBetweenAnswers()
		{
			StartOnline(0);
			long start = Accessor.ActionManager.ModelData.ServerTime;
			Seconds(10f);
			// Between answers the model clock runs by itself: 10 s later it is 9 to 11 s ahead.
			Assert.InRange(Accessor.ActionManager.ModelData.ServerTime - start, 9, 11);

			// The second keepalive's answer sets the clock, ahead by now, back to the server's.
			Seconds(21f);
			WaitFor(() => Accessor.ActionManager.ModelData.ServerTime <= DateTimeOffset.UtcNow.ToUnixTimeSeconds());

			// Keepalives carry a counter from 0, so the first two requests carry 0 and 1.
			Logged("\"args\":{\"windowActive\":true,\"deviceActive\":true,\"counter\":0}");
			WaitFor(() => Log.ToString().Contains("\"args\":{\"windowActive\":true,\"deviceActive\":true,\"counter\":1}"));
			// The shipped player's ping address is the stand-in's own.
			Logged("\"args\":{\"alias\":\"local\",\"duration\":");
		}

		[Fact]
		public void ALostConnectionSendsTouchesInsteadOfKeepalivesAndLogsInAgainWhenTheServerAnswers()
		{
			Connect(0, delegate(JsonObject player) { });
			WaitFor(() => UnityEngine.Object.FindObjectOfType(typeof(ComponentsLoadingManager)) == null);
			// Stopping the server makes the client notice the lost connection.
			_stand.Dispose();
			WaitFor(() => Accessor.ActionManager.IsConnectionLost);
			// Only the log written after this length is checked, so keepalives from before the
			// loss do not count.
			int lost = Log.ToString().Length;
			Seconds(31f);
			Assert.True(FlashDisplay.Find("main/errors_mc/diconnect_btn").Visible);
			// After 31 s the disconnect button is shown and no keepalive was sent.
			Assert.DoesNotContain("Request KeepaliveRequest", Log.ToString().Substring(lost));

			// A new server at the same address lets the client log in again, and the disconnect
			// button goes away.
			_stand = NewStand(0, delegate(JsonObject player) { });
			WaitFor(() => Log.ToString().IndexOf("Answer AuthorizationRequest", lost) >= 0);
			Frames(2);

			Assert.False(FlashDisplay.Find("main/errors_mc/diconnect_btn").Visible);
		}

		[Fact]
		public void PingsEachServerAndReportsTheAverageOfThoseTheServerAsksFor()
		{
			Connect(0, delegate(JsonObject player)
			{
				string host = Lobby.Configs.Config.GameServerHost.TrimEnd('/');
				// Three addresses are pinged; "down" is port 1 on localhost, which does not
				// answer, so it is reported at MaxTimeOut, 1500.
				player["ConfigData"]["PingInfo"] = new JsonObject
				{
					{ "addresses", new JsonObject { { "up", host + "/ping" }, { "down", "http://127.0.0.1:1/" }, { "new", host + "/ping" } } },
					{ "Frequency", 300 }, { "TryCount", 2 }, { "MaxTimeOut", 1500 },
				};
				// PingResults names only "up" and "down", so "new" is pinged but never reported.
				player["ModelData"]["LordInfo"]["PingResults"] = new JsonObject { { "up", -1 }, { "down", 0 } };
			});
			WaitFor(() => Log.ToString().Contains("\"alias\":\"down\""));

			Logged("\"args\":{\"alias\":\"down\",\"duration\":1500}");
			Logged("\"args\":{\"alias\":\"up\",\"duration\":");
			Assert.DoesNotContain("\"alias\":\"new\"", Log.ToString());
		}

		[Fact]
		public void WithoutTheServerTheEntranceShowsAFatalErrorWhoseButtonEndsTheProgram()
		{
			Connect(0, delegate(JsonObject player) { });
			// The server stops before the client connects, so the entrance shows "Connection
			// refused" with an Exit button.
			_stand.Dispose();
			WaitFor(() => Text("selectFraction/dialog_pnl/dialog_txt").StartsWith("Connection refused"));
			Assert.Equal("Exit", Text("selectFraction/dialog_pnl/ok_btn/label_txt"));

			ClickControl("selectFraction/dialog_pnl/ok_btn");

			Assert.True(EngineLoop.HasQuit);
		}

		[Fact]
		public void AServerErrorInTheCastleShowsOnTheGameScreen()
		{
			StartOnline(0);
			// The server error's markup is turned into text: the style tag is dropped, br becomes
			// a newline, space:2 becomes two spaces, and code 7 is added in parentheses.
			CydeRa.CLI.Execute("test_ec 7 <style:title>Boom</style><br>Try<space:2>again");
			WaitFor(() => Text("main/dialog_mc/dialog_txt") == "Boom\nTry  again (7)");

			Assert.Equal("OK", Text("main/dialog_mc/ok_btn/label_txt"));
			Assert.Null(FlashDisplay.Find("selectFraction"));
		}

		[Fact]
		public void ConsoleGiveSendsEachNamedResourceAndSkipsUnknownNames()
		{
			StartOnline(0);

			// "resource1" is sent as Resource1 with amount 25, while "nothing" is logged as not a
			// valid name and skipped.
			CydeRa.CLI.Execute("give resource1 nothing 25");
			WaitFor(() => Log.ToString().Contains("Answer GiveResource"));

			Logged("\"nothing\" is not valid resource name");
			Logged("Request GiveResource: {\"uid\":1001");
			Logged("\"args\":{\"resource\":\"Resource1\",\"amount\":25}");
		}

		/// <summary>Asserts that the log holds the text, showing the log when it does not.</summary>
		private void Logged(string text)
		{
			Assert.True(Log.ToString().Contains(text), "not logged: " + text + "\n" + Log);
		}

		private static void NewAccount(JsonObject player)
		{
			// The activation flag with an empty nickname sends the client to the side and name
			// choice.
			player["ActivationRequired"] = true;
			player["UserInfo"]["Fraction"] = "ANARCHY";
			player["UserInfo"]["Nickname"] = "";
		}

		private void PickSideAndName(string side, string name)
		{
			// Waits for the activation prompt so the side controls exist before they are clicked.
			WaitFor(() => Log.ToString().Contains("Account activation is required."));
			ClickControl(Side + side);
			FlashDisplay.Focus((TextField)FlashDisplay.Find(Side + "inputTextPlayerName_mc/txt"));
			Input.Type(name);
			Frames(2);
			ClickControl(Side + "play_btn");
		}

		/// <summary>
		/// Starts the login scene online against a stand-in whose player file the change edits;
		/// with queue above 0 the client logs in through the login queue.
		/// </summary>
		private void Connect(int queue, Action<JsonObject> change)
		{
			// A new process and the login scene come first; the config switches and the server are
			// set up afterwards.
			NewProcess();
			Application.LoadLevel("LoginScene");
			Frames(3);
			SetConfig("_offlineMode", false);
			SetConfig("_useLoginQueue", queue > 0);
			_stand = NewStand(queue, change);
		}

		private static GameServer.Server NewStand(int queue, Action<JsonObject> change)
		{
			// The player JSON is parsed fresh each time, so one test's change never reaches
			// another.
			JsonObject player = JsonNode.Parse(PlayerFile).AsObject();
			change(player);
			// The address gets exactly one trailing slash, whatever the configured host ends with.
			GameServer.Server stand = new GameServer.Server(Lobby.Configs.Config.GameServerHost.TrimEnd('/') + "/", player.ToJsonString(), queue);
			stand.Start();
			return stand;
		}

		private static void SetConfig(string field, object value)
		{
			// The fields are private static fields, so they are set by reflection with a null
			// target; a misspelled name makes GetField return null and the call throw.
			typeof(Lobby.Configs.Config).GetField(field, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, value);
		}

		void IDisposable.Dispose()
		{
			// Stops whichever server is left, then runs the test's own Dispose.
			if (_stand != null)
			{
				_stand.Dispose();
			}
			Dispose();
		}
	}
}
