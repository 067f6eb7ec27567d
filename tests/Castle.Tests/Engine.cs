using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Castle.Tests
{
	/// <summary>Starts each test on a fresh engine, driven by the host's scenes with a fixed step.</summary>
	public abstract class EngineTest : IDisposable
	{
		protected const float Step = 1f / 30f;
		protected readonly StringWriter Log = new SharedLog();
		private readonly string _persistent = Path.Combine(Path.GetTempPath(), "castle-tests-" + Guid.NewGuid().ToString("N"));

		protected EngineTest()
		{
			EngineLoop.Reset();
			Debug.Output = Log;
			Application.dataPath = Path.Combine(Root, "src");
			Application.persistentDataPath = _persistent;
			Application.SetLevels(Player.Scenes.Names);
			EngineLoop.SceneBuilder = Player.Scenes.Build;
		}

		/// <summary>The log that the client's threads write to while the test reads it.</summary>
		private sealed class SharedLog : StringWriter
		{
			public override void Write(char value)
			{
				lock (this)
				{
					base.Write(value);
				}
			}

			public override void Write(string value)
			{
				lock (this)
				{
					base.Write(value);
				}
			}

			public override void Write(char[] buffer, int index, int count)
			{
				lock (this)
				{
					base.Write(buffer, index, count);
				}
			}

			public override void WriteLine(string value)
			{
				lock (this)
				{
					base.WriteLine(value);
				}
			}

			public override string ToString()
			{
				lock (this)
				{
					return base.ToString();
				}
			}
		}

		protected static string Root
		{
			get
			{
				DirectoryInfo dir = new DirectoryInfo(AppContext.BaseDirectory);
				while (!File.Exists(Path.Combine(dir.FullName, "src", "Castle.csproj")))
				{
					dir = dir.Parent;
				}
				return dir.FullName;
			}
		}

		protected static void Frames(int count)
		{
			EngineLoop.RunFrames(count, Step);
		}

		protected static void Seconds(float seconds)
		{
			EngineLoop.RunFor(seconds, Step);
		}

		/// <summary>Presses and releases the left button over the Flash object, then waits past the double-click time.</summary>
		protected static void Click(Flash.DisplayObject target)
		{
			Input.mousePosition = Player.FlashDisplay.ScreenCentre(target);
			Frames(1);
			Input.PressKey(KeyCode.Mouse0);
			Frames(1);
			Input.ReleaseKey(KeyCode.Mouse0);
			Frames(1);
			Seconds(1f);
		}

		/// <summary>Clicks a control of a movie that has no art, as the host does: set apart from the rest.</summary>
		protected static void ClickControl(string path)
		{
			Flash.DisplayObject target = Player.FlashDisplay.Find(path);
			Assert.True(target != null, "no Flash control at " + path);
			Action restore;
			Input.mousePosition = Player.FlashDisplay.PointAt(target, out restore);
			Frames(1);
			Input.PressKey(KeyCode.Mouse0);
			Frames(1);
			Input.ReleaseKey(KeyCode.Mouse0);
			Frames(1);
			restore();
			Seconds(1f);
		}

		/// <summary>Starts offline, picks a side and a name, and skips the first visit's fly-by to the castle's main screen.</summary>
		protected void StartAsNewPlayer(string side)
		{
			ChooseSideAsNewPlayer(side);
			Input.TapKey(KeyCode.Space);
			Seconds(1f);
		}

		/// <summary>Starts offline, picks a side and a name, and runs until the castle is loaded.</summary>
		protected void ChooseSideAsNewPlayer(string side)
		{
			NewProcess();
			Application.LoadLevel("LoginScene");
			Frames(3);
			SetOfflineMode(true);
			Seconds(3f);
			Assert.True(Player.FlashDisplay.Find("selectFraction") != null, Log.ToString());
			ClickControl("selectFraction/choiseFraction_pnl/" + side);
			Player.FlashDisplay.Focus((Flash.TextField)Player.FlashDisplay.Find("selectFraction/choiseFraction_pnl/inputTextPlayerName_mc/txt"));
			Input.Type("Tester");
			Frames(2);
			ClickControl("selectFraction/choiseFraction_pnl/play_btn");
			Seconds(5f);
		}

		private GameServer.Server _server;

		/// <summary>
		/// Starts with offline_mode off against the game server stand-in at the configured host,
		/// logging in with the player of its file (or the given player), and runs until the castle's
		/// main screen is up.
		/// </summary>
		protected void StartOnline(int queue, string player = null)
		{
			NewProcess();
			Application.LoadLevel("LoginScene");
			// The loader reads the settings in its first frame; the login comes a second later.
			Frames(3);
			SetOfflineMode(false);
			if (_server != null)
			{
				_server.Dispose();
			}
			_server = new GameServer.Server(Lobby.Configs.Config.GameServerHost.TrimEnd('/') + "/", player ?? PlayerFile, queue);
			_server.Start();
			WaitFor(() => UnityEngine.Object.FindObjectOfType(typeof(ComponentsLoadingManager)) == null);
			Seconds(1f);
		}

		/// <summary>
		/// The client's once-a-process state as a new process has it: its config folders are added
		/// at each start, and the end of a login queue rewrites the command line for a restart.
		/// </summary>
		protected static void NewProcess()
		{
			CydeRa.CLI.CommandsManager.ConfigSearchFolders.Clear();
			System.Reflection.BindingFlags hidden = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static;
			System.Collections.Generic.List<string> arguments = (System.Collections.Generic.List<string>)typeof(Lobby.Tools.CommandLineUtilities).GetField("_arguments", hidden).GetValue(null);
			arguments.Clear();
			arguments.AddRange((System.Collections.Generic.List<string>)typeof(Lobby.Tools.CommandLineUtilities).GetMethod("ReadArguments", hidden).Invoke(null, null));
		}

		/// <summary>The offline_mode setting, as the user sets it in the settings file the loader has just read.</summary>
		private static void SetOfflineMode(bool offline)
		{
			typeof(Lobby.Configs.Config).GetField("_offlineMode", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, offline);
		}

		/// <summary>Runs frames in real time (the servers answer on their own threads) until the condition holds.</summary>
		protected void WaitFor(Func<bool> condition)
		{
			System.Diagnostics.Stopwatch watch = System.Diagnostics.Stopwatch.StartNew();
			while (!condition())
			{
				if (watch.Elapsed.TotalSeconds >= 30)
				{
					Assert.Fail("timed out\n" + Log);
				}
				System.Threading.Thread.Sleep(5);
				Frames(1);
			}
		}

		/// <summary>The stand-in's player file, which a test may edit as a user would before the start.</summary>
		protected static string PlayerFile
		{
			get { return File.ReadAllText(Path.Combine(Root, "stubs", "GameServer", "player.json")); }
		}

		/// <summary>The building plans panel's tile that shows the caption.</summary>
		protected static string PlanTile(string caption)
		{
			string line = Player.FlashDisplay.Lines().Find(l => l.EndsWith("/constructText_txt TextField \"" + caption + "\""));
			return line.Substring(0, line.IndexOf("/constructText_txt"));
		}

		/// <summary>The text of the Flash text field at the path, or "" while there is none.</summary>
		protected static string Text(string path)
		{
			Flash.TextField field = Player.FlashDisplay.Find(path) as Flash.TextField;
			return field == null ? "" : field.Text;
		}

		/// <summary>
		/// Puts the host's pointer on the control at the path and returns the text of the tooltip
		/// shown a second later ("" when none is), then moves the pointer off the screen.
		/// </summary>
		protected static string Hover(string path)
		{
			Player.Program.Run("move " + path);
			Seconds(1f);
			string text = Player.FlashDisplay.Find("main/tooltip_mc").Visible ? Text("main/tooltip_mc/tooltip_txt") : "";
			Player.Program.Run("move -100,-100");
			return text;
		}

		/// <summary>The lines the chat panel holds for a channel (drawn only with art), as "name: text".</summary>
		protected static string[] ChatLines(int channel)
		{
			object chat = Player.FlashDisplay.Find("main/containers_mc/chat_pnl");
			System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<FlashView.ViewEntities.ChatMessage>> messages = (System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<FlashView.ViewEntities.ChatMessage>>)typeof(FlashView.Controls.Chat.BaseChatControl)
				.GetField("Messages", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(chat);
			return messages[channel].Select(m => m.PlayerName + ": " + m.Message).ToArray();
		}

		/// <summary>Whether the client sent the request of that name with these arguments.</summary>
		protected bool Requested(string name, string arguments)
		{
			return Log.ToString().Split('\n').Any(l => l.StartsWith("CLI: Request " + name + ": ") && l.Contains(arguments));
		}

		/// <summary>Waits until the client sent the request of that name with these arguments.</summary>
		protected void Sent(string name, string arguments)
		{
			WaitFor(() => Requested(name, arguments));
		}

		public void Dispose()
		{
			if (_server != null)
			{
				_server.Dispose();
			}
			// A battle started on the low-memory path marks the process's session as started for good.
			ApplicationControllerBehaviour.IsSessionStarted = false;
			// The chat server keeps a connection's nickname until it closes.
			if (Lobby.Tools.Accessor.ActionManager != null && Lobby.Tools.Accessor.ActionManager.NetChatClient != null)
			{
				Lobby.Tools.Accessor.ActionManager.NetChatClient.Disconnect();
			}
			EngineLoop.Reset();
			Debug.Output = Console.Out;
			if (Directory.Exists(_persistent))
			{
				Directory.Delete(_persistent, true);
			}
		}
	}
}
