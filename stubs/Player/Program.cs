// Stand-in of the Unity player: starts the client's first scene, runs frames in real time and takes
// the user's input as lines on standard input.
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Threading;
using Flash;
using UnityEngine;

namespace Player
{
	public static class Program
	{
		private const float FrameSeconds = 1f / 30f;
		private const float QuitGraceSeconds = 30f;

		public static int Main(string[] args)
		{
			Application.dataPath = Path.Combine(FindRoot(), "src");
			Application.SetLevels(Scenes.Names);
			EngineLoop.SceneBuilder = Scenes.Build;
			Application.LoadLevel(Scenes.Names[0]);
			Frame();

			BlockingCollection<string> lines = new BlockingCollection<string>();
			Thread reader = new Thread(() =>
			{
				string line;
				while ((line = Console.In.ReadLine()) != null)
				{
					lines.Add(line);
				}
				lines.Add("quit");
			});
			reader.IsBackground = true;
			reader.Start();

			while (!EngineLoop.HasQuit)
			{
				string line;
				if (!lines.TryTake(out line))
				{
					Frame();
					continue;
				}
				if (Run(line.Trim()))
				{
					break;
				}
			}
			Console.Out.Flush();
			return 0;
		}

		/// <summary>Runs one input line; true when the program is to end.</summary>
		private static bool Run(string line)
		{
			if (line.Length == 0 || line.StartsWith("#"))
			{
				return false;
			}
			string command = line.Split(' ')[0];
			string rest = line.Substring(command.Length).Trim();
			switch (command)
			{
				case "wait":
					RunFor(float.Parse(rest, CultureInfo.InvariantCulture));
					return false;
				case "show":
					Show();
					return false;
				case "key":
					Input.TapKey((KeyCode)Enum.Parse(typeof(KeyCode), rest, true));
					Frame();
					Frame();
					return false;
				case "gui":
					GUI.Click(rest);
					Frame();
					return false;
				case "click3d":
					if (!EngineLoop.PointAt(rest))
					{
						Console.WriteLine("[player] no scene object named " + rest);
						return false;
					}
					Frame();
					Input.PressKey(KeyCode.Mouse0);
					Frame();
					Input.ReleaseKey(KeyCode.Mouse0);
					Frame();
					Frame();
					return false;
				case "click":
				case "rclick":
					Click(rest, command == "click" ? KeyCode.Mouse0 : KeyCode.Mouse1);
					return false;
				case "type":
					Type(rest);
					return false;
				case "quit":
					return Quit();
				default:
					Console.WriteLine("[player] unknown input: " + line);
					return false;
			}
		}

		/// <summary>The window's close button; the client may cancel it and quit later by itself.</summary>
		private static bool Quit()
		{
			EngineLoop.CloseWindow();
			if (!EngineLoop.HasQuit)
			{
				Console.WriteLine("[player] the client cancelled the quit");
				RunFor(QuitGraceSeconds);
			}
			return true;
		}

		/// <summary>Moves the pointer over the control's centre and presses and releases the button there.</summary>
		private static void Click(string path, KeyCode button)
		{
			DisplayObject target = FlashDisplay.Find(path);
			if (target == null)
			{
				Console.WriteLine("[player] no Flash control at " + path);
				return;
			}
			Action restore;
			Input.mousePosition = FlashDisplay.PointAt(target, out restore);
			Frame();
			Input.PressKey(button);
			Frame();
			Input.ReleaseKey(button);
			Frame();
			restore();
			Frame();
		}

		/// <summary>Gives the text field the focus and types the text into it.</summary>
		private static void Type(string rest)
		{
			int space = rest.IndexOf(' ');
			string path = space < 0 ? rest : rest.Substring(0, space);
			TextField field = FlashDisplay.Find(path) as TextField;
			if (field != null)
			{
				FlashDisplay.Focus(field);
			}
			else
			{
				// Not a Flash field: the OnGUI field of that control name.
				GUI.FocusControl(path);
			}
			Input.Type(space < 0 ? "" : rest.Substring(space + 1));
			Frame();
			Frame();
		}

		private static void Show()
		{
			Console.WriteLine("[screen] scene " + Application.loadedLevelName);
			foreach (string line in FlashDisplay.Lines())
			{
				Console.WriteLine("[flash] " + line);
			}
			foreach (string line in GUI.LastFrame)
			{
				Console.WriteLine("[gui] " + line);
			}
		}

		private static void RunFor(float seconds)
		{
			Stopwatch watch = Stopwatch.StartNew();
			while (watch.Elapsed.TotalSeconds < seconds && !EngineLoop.HasQuit)
			{
				Frame();
			}
		}

		private static readonly Stopwatch _clock = Stopwatch.StartNew();

		/// <summary>One frame as long as the real time since the last one, at about 30 frames a second.</summary>
		private static void Frame()
		{
			double started = _clock.Elapsed.TotalSeconds;
			Thread.Sleep(TimeSpan.FromSeconds(FrameSeconds));
			EngineLoop.RunFrame((float)(_clock.Elapsed.TotalSeconds - started));
		}

		private static string FindRoot()
		{
			foreach (string start in new string[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
			{
				for (DirectoryInfo dir = new DirectoryInfo(start); dir != null; dir = dir.Parent)
				{
					if (File.Exists(Path.Combine(dir.FullName, "src", "Castle.csproj")))
					{
						return dir.FullName;
					}
				}
			}
			return Directory.GetCurrentDirectory();
		}
	}
}
