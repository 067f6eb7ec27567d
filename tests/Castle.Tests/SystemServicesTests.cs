/*
 * Exercises client-wide services of a started game. These are the F11 overlay, F10 screenshots,
 * console commands and completion, log files per area, the unit-test window, the music flow of
 * side B, and chat over IRC. Drawn joins the immediate-mode GUI lines of the last frame, which the
 * overlay and console tests read. The chat test opens an IrcPeer, a second IRC client on the chat
 * server named in the player file. The peer reads lines on a background thread into a concurrent
 * queue and answers the server's pings, and the test waits in turn on that queue and on the
 * client's chat panel.
 */
using System;
using System.IO;
using System.Linq;
using CydeRa;
using Lobby.Tools;
using UnityEngine;
using Xunit;

namespace Castle.Tests
{
	/// <summary>The system services of the running client: logs, console, overlays, screenshots, tests.</summary>
	public class SystemServicesTests : EngineTest
	{
		private static string Drawn()
		{
			return string.Join("\n", GUI.LastFrame);
		}

		[Fact]
		public void F11ShowsFpsAndVersionAndTheWatermarkNamesThePlayer()
		{
			StartAsNewPlayer("adornSimbol_btn");

			Input.TapKey(KeyCode.F11);
			Seconds(2.5f);
			string shown = Drawn();
			// F11 opened the console as well; it closes it again.
			Input.TapKey(KeyCode.F11);
			Frames(3);

			Assert.Contains("Label: FPS: 30 (", shown);
			Assert.Contains("ms: 33.3", shown);
			Assert.Contains("Label: " + AssemblyInfoAccessor.Title + "-" + AssemblyInfoAccessor.Configuration + "-" + AssemblyInfoAccessor.FullVersion, shown);

			// The watermark is created only after the overlay checks, and it shows the logged-in
			// player's name.
			Watermark.Create(Accessor.ComponentsAccessor);
			Frames(1);
			GUIText text = UnityEngine.Object.FindObjectsOfType<GUIText>().Single(g => g.GetComponent<Watermark>() != null);
			Assert.Contains("(logged as 'Tester')", text.text);
		}

		[Fact]
		public void F10SavesAJpegScreenshotAndShiftF10APngOfTheScreensSize()
		{
			StartAsNewPlayer("adornSimbol_btn");
			string folder = EnvironmentUtils.PersonalScreenShotsFolder;
			// Files already in the folder are remembered, so only the two new shots are checked.
			string[] before = Directory.Exists(folder) ? Directory.GetFiles(folder) : new string[0];

			Input.TapKey(KeyCode.F10);
			Frames(2);
			Input.PressKey(KeyCode.LeftShift);
			Input.TapKey(KeyCode.F10);
			Frames(2);
			Input.ReleaseKey(KeyCode.LeftShift);
			Frames(1);

			// Sorting by extension puts .jpg before .png, so shots[0] is the JPEG.
			string[] shots = Directory.GetFiles(folder).Except(before).OrderBy(Path.GetExtension).ToArray();
			Assert.Equal(2, shots.Length);
			byte[] jpeg = File.ReadAllBytes(shots[0]);
			byte[] png = File.ReadAllBytes(shots[1]);
			// Deleting before the assertions means the shots are removed even when an assertion
			// fails.
			Array.ForEach(shots, File.Delete);
			Assert.Equal(new[] { ".jpg", ".png" }, shots.Select(Path.GetExtension));
			// A JPEG starts with the bytes FF D8, and a PNG has "PNG" in bytes 1 to 3.
			Assert.Equal(new byte[] { 0xFF, 0xD8 }, jpeg.Take(2));
			Assert.Equal("PNG", System.Text.Encoding.ASCII.GetString(png, 1, 3));
			// The header's width and height are the screen's.
			Assert.Equal(Screen.width, (png[16] << 24) | (png[17] << 16) | (png[18] << 8) | png[19]);
			Assert.Equal(Screen.height, (png[20] << 24) | (png[21] << 16) | (png[22] << 8) | png[23]);
		}

		[Fact]
		public void ConsoleCommandsFlyTheCameraSwitchTheFlashRenderAndSaveTheFonts()
		{
			StartAsNewPlayer("adornSimbol_btn");
			Camera camera = Camera.mainCamera;
			Vector3 before = camera.transform.position;

			// free_camera toggles: the first call adds a fly camera that W moves, and the second
			// removes it and logs the deactivation.
			CLI.Execute("free_camera");
			Input.PressKey(KeyCode.W);
			Seconds(1f);
			Input.ReleaseKey(KeyCode.W);
			Vector3 flown = camera.transform.position;
			CLI.Execute("free_camera");
			Frames(2);

			Assert.NotEqual(before, flown);
			Assert.Null(camera.GetComponent<Native.FreeFlyCamera>());
			Assert.Contains("Free camera deactivated", Log.ToString());

			CLI.Execute("disable_flash_render");
			// The Flash UI draws through the camera on the __FLASH object, which the two commands
			// turn off and on.
			Assert.False(GameObject.Find("__FLASH").camera.enabled);
			CLI.Execute("enable_flash_render");
			CLI.Execute("save_fonts");
			// save_fonts writes fontStorage.bin under persistentDataPath, and the file must be
			// longer than four bytes.
			Assert.True(File.ReadAllBytes(Path.Combine(Application.persistentDataPath, "FlashUI/fontStorage.bin")).Length > 4);
			CLI.Execute("dump_textures_info");
			Assert.True(GameObject.Find("__FLASH").camera.enabled);
			// None of the commands logged a failure.
			Assert.DoesNotContain("' failed: ", Log.ToString());
		}

		[Fact]
		public void TheConsoleOfTheRunningClientCompletesRunsAndRecallsACommand()
		{
			StartAsNewPlayer("adornSimbol_btn");

			// BackQuote opens the console. LeftAlt completes "gc_col" to gc_collect, Return runs
			// it and clears the field, and UpArrow recalls it.
			Input.TapKey(KeyCode.BackQuote);
			Frames(3);
			Input.Type("gc_col");
			Frames(1);
			Input.TapKey(KeyCode.LeftAlt);
			Frames(2);
			Assert.Contains("TextField: gc_collect", Drawn());
			Input.TapKey(KeyCode.Return);
			Frames(2);
			Assert.Contains("Memory usage", Log.ToString());
			Assert.DoesNotContain("TextField: gc_collect", Drawn());
			Input.TapKey(KeyCode.UpArrow);
			Frames(2);

			// The drawn lines are kept before the console is closed again, and are asserted
			// afterwards.
			string recalled = Drawn();
			Input.TapKey(KeyCode.BackQuote);
			Frames(3);

			Assert.Contains("TextField: gc_collect", recalled);
		}

		[Fact]
		public void LogsOfTheRunGoToTheDefaultFileAndTheFileOfTheirAreaAndUnityErrorsAlsoToAnExceptionFile()
		{
			StartOnline(0);
			// A fresh GUID makes the mark unique, so only files written during this run match.
			string mark = "mirrored " + Guid.NewGuid().ToString("N");

			UnityEngine.Debug.LogException(new InvalidOperationException(mark));
			Frames(1);

			// Log files are named by area. The Default file holds the error with a SystemInfo
			// block, a Default-Exception file also gets it, and the Net and Chat files share the
			// Game file's name apart from the area.
			string[] files = Directory.GetFiles(EnvironmentUtils.PersonalLogFolder).Where(f => File.ReadAllText(f).Contains(mark)).ToArray();
			Assert.Contains("---SystemInfo---", File.ReadAllText(files.Single(f => f.Contains("-Default-") && !f.Contains("Exception"))));
			Assert.Contains(files, f => f.Contains("-Default-Exception-"));
			string game = files.Single(f => f.Contains("-Game-"));
			Assert.Contains("Request SnLogin: {", File.ReadAllText(game.Replace("-Game-", "-Net-")));
			Assert.Contains("Chat: ", File.ReadAllText(game.Replace("-Game-", "-Chat-")));
		}

		[Fact]
		public void UnitTestRunShowsItsResultsInAWindowThatCloses()
		{
			// An empty run, so the window reports 0 passed of 0.
			new Unity.Components.UnitTest.UnitTests().RunTests();
			Frames(2);
			Assert.Contains("Unit Tests Results", Drawn());
			Assert.Contains("Label: Passed 0 of 0", Drawn());

			GUI.Click("Close");
			Frames(3);
			Assert.DoesNotContain("Unit Tests Results", Drawn());
		}

		[Fact]
		public void TheCastleOfSideBPlaysTheTracksOfTheMusicFlowOfSideBInTurn()
		{
			StartAsNewPlayer("doctSimbol_btn");
			// 30 s of play covers both tracks of the flow; names are taken from the "Sounds chain"
			// lines as the seven characters after the quote.
			Seconds(30f);

			string[] tracks = Log.ToString().Split('\n').Where(l => l.Contains("Sounds chain: playing 'Track")).Select(l => l.Substring(l.IndexOf("'Track") + 1, 7)).Distinct().ToArray();
			Assert.Equal(new[] { "TrackB1", "TrackB2" }, tracks.OrderBy(t => t));
		}

		[Fact]
		public void ChatLinesGoToTheGlobalChannelAndLinesOfOthersShowUnderTheirNames()
		{
			// The using block closes the peer's connection even when the test fails.
			using (IrcPeer peer = new IrcPeer("Sir Percy"))
			{
				// The server lets the nick go only when it has handled that connection's end.
				peer.WaitUntilFree("U1001");
				// The peer joins #global before the client starts, so it sees the client's JOIN as
				// U1001.
				peer.Send("JOIN #global");
				StartOnline(0);
				WaitFor(() => peer.Received.Any(l => l.StartsWith(":U1001!") && l.EndsWith("JOIN :#global")));

				// F1 opens the chat on the global channel; while it is open the wheel scrolls it.
				Input.TapKey(KeyCode.F1);
				Frames(2);
				// While the chat is open the wheel is blocked.
				Assert.True(Accessor.CInput.BlockWheel);
				Player.FlashDisplay.Focus((Flash.TextField)Player.FlashDisplay.Find("main/containers_mc/chat_pnl/input"));
				Input.Type("hello all");
				Frames(1);
				Input.TapKey(KeyCode.Return);
				WaitFor(() => peer.Received.Any(l => l.StartsWith(":U1001!") && l.EndsWith("PRIVMSG #global :hello all")));

				peer.Send("PRIVMSG #global :well met");
				WaitFor(() => GlobalChat().Contains("Sir Percy: well met"));
				// The panel shows the sender's name in brackets on the output line.
				Assert.Contains("main/containers_mc/chat_pnl/container/chatOutput#2/txt TextField \"[Sir Percy]: well met\"", Player.FlashDisplay.Lines());
				Assert.Contains("Lord Tester: hello all", GlobalChat());

				// A private line goes to the private channel, under the sender's name too.
				peer.Send("PRIVMSG U1001 :psst");
				WaitFor(() => ChatLines(Private).Contains("Sir Percy: psst"));

				// A bad word shows filtered; a click on a line's name writes to that player in the private tab.
				peer.Send("PRIVMSG #global :damn it");
				WaitFor(() => GlobalChat().Contains("Sir Percy: **** it"));
				string line = Player.FlashDisplay.Lines().First(l => l.EndsWith("TextField \"[Sir Percy]: **** it\""));
				// The line's path is cut before /txt, and the click goes to its chatDummy2, which
				// turns the private tab to that player.
				ClickControl(line.Substring(0, line.IndexOf("/txt ")) + "/chatDummy2");
				Player.FlashDisplay.Focus((Flash.TextField)Player.FlashDisplay.Find("main/containers_mc/chat_pnl/input"));
				Input.Type("secret");
				Frames(2);
				Input.TapKey(KeyCode.Return);
				// Only the text of the private line is checked, not its target.
				WaitFor(() => peer.Received.Any(l => l.StartsWith(":U1001!") && l.EndsWith(" :secret")));
				Frames(2);
				Assert.Contains(Player.FlashDisplay.Lines(), l => l.EndsWith("TextField \"To [Sir Percy]: secret\""));
			}
		}

		/// <summary>The private channel's id in the chat panel.</summary>
		private const int Private = 100;

		private static string[] GlobalChat()
		{
			// ChatLines takes channel ids as int, so the Global enum value is cast.
			return ChatLines((int)CastleTypes.EChatChannel.Global);
		}

		/// <summary>Another player's IRC client on the chat server.</summary>
		internal sealed class IrcPeer : IDisposable
		{
			private readonly System.Net.Sockets.TcpClient _tcp;
			private readonly StreamWriter _writer;
			/// <summary>
			/// The reader thread fills the queue and the test thread reads it, which is why the
			/// queue is concurrent; lines are never removed.
			/// </summary>
			public readonly System.Collections.Concurrent.ConcurrentQueue<string> Received = new System.Collections.Concurrent.ConcurrentQueue<string>();

			/// <summary>Connects to the chat server the game server's login answer names.</summary>
			public IrcPeer(string name)
			{
				// The chat host and port come from the player file's Chat object.
				System.Text.Json.JsonElement chat = System.Text.Json.JsonDocument.Parse(PlayerFile).RootElement.GetProperty("Chat");
				_tcp = new System.Net.Sockets.TcpClient(chat.GetProperty("host").GetString(), chat.GetProperty("port").GetInt32());
				// IRC lines end in CRLF, and AutoFlush sends each line at once.
				_writer = new StreamWriter(_tcp.GetStream()) { NewLine = "\r\n", AutoFlush = true };
				StreamReader reader = new StreamReader(_tcp.GetStream());
				// The thread ends when the server closes the stream or when Dispose closes the
				// socket; the IOException or ObjectDisposedException this raises is swallowed, and
				// IsBackground keeps the thread from holding the process open.
				new System.Threading.Thread(() =>
				{
					try
					{
						string line;
						while ((line = reader.ReadLine()) != null)
						{
							// PING is answered from the reader thread, and the lock in Send keeps
							// that reply from mixing with the test's own writes.
							if (line.StartsWith("PING"))
								Send("PONG" + line.Substring(4));
							Received.Enqueue(line);
						}
					}
					catch (IOException)
					{
					}
					catch (ObjectDisposedException)
					{
					}
				}) { IsBackground = true }.Start();
				// The random nick runs from U100000 to U999998, six digits, so it never equals the
				// client's U1001.
				Send("NICK U" + new System.Random().Next(100000, 999999));
				Send("USER peer 0 * :" + name);
				System.Diagnostics.Stopwatch watch = System.Diagnostics.Stopwatch.StartNew();
				// Registration ends with reply 001; the wait polls every 10 ms and fails after 10
				// s.
				while (!Received.Any(l => l.Contains(" 001 ")))
				{
					Assert.True(watch.Elapsed.TotalSeconds < 10, "the chat server does not answer");
					System.Threading.Thread.Sleep(10);
				}
			}

			/// <summary>
			/// Asks the server (ISON) until no one holds the nick, which an earlier test's chat
			/// connection held until that test ended.
			/// </summary>
			public void WaitUntilFree(string nick)
			{
				System.Diagnostics.Stopwatch watch = System.Diagnostics.Stopwatch.StartNew();
				while (true)
				{
					// Only replies after this count are searched, so an older 303 reply is never
					// reused.
					int seen = Received.Count;
					Send("ISON " + nick);
					string reply;
					while ((reply = Received.Skip(seen).FirstOrDefault(l => l.Contains(" 303 "))) == null)
					{
						Assert.True(watch.Elapsed.TotalSeconds < 10, "the chat server does not answer");
						System.Threading.Thread.Sleep(10);
					}
					// The text after the second colon of the 303 reply lists the nicks that are
					// online; the nick is free once it is not among them.
					if (!reply.Substring(reply.IndexOf(':', 1) + 1).Split(' ').Contains(nick))
					{
						return;
					}
					// All rounds share one 10 s limit, with 100 ms between tries.
					Assert.True(watch.Elapsed.TotalSeconds < 10, nick + " stays taken");
					System.Threading.Thread.Sleep(100);
				}
			}

			public void Send(string line)
			{
				// The reader thread and the test both write through this lock.
				lock (_writer)
				{
					_writer.WriteLine(line);
				}
			}

			public void Dispose()
			{
				// Closing the client makes the reader thread's ReadLine end.
				_tcp.Close();
			}
		}
	}
}
