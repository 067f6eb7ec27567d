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
using Object = UnityEngine.Object;

namespace Player
{
	public static class Program
	{
		private const float FrameSeconds = 1f / 30f;
		private const float QuitGraceSeconds = 30f;
		private const int DragSteps = 5;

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
		public static bool Run(string line)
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
					Leave();
					if (PointAt(rest) == null)
					{
						Console.WriteLine("[player] no scene object named " + rest);
						return false;
					}
					Frame();
					Press(KeyCode.Mouse0);
					return false;
				case "move":
					Leave();
					Action restore = PointAt(rest);
					if (restore == null)
					{
						Console.WriteLine("[player] nothing to point at named " + rest);
						return false;
					}
					Frame();
					Frame();
					_moved = restore;
					return false;
				case "drag":
					Leave();
					Drag(rest);
					return false;
				case "click":
				case "rclick":
					KeyCode button = command == "click" ? KeyCode.Mouse0 : KeyCode.Mouse1;
					if (rest.Length == 0)
					{
						Press(button);
						Leave();
					}
					else
					{
						Leave();
						Click(rest, button);
					}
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

		/// <summary>Restores what the last move set apart and pointed at; null when nothing is.</summary>
		private static Action _moved;

		/// <summary>
		/// What the last move set apart stays pointed until the next pointer action, as under a
		/// user's pointer; then it is restored.
		/// </summary>
		private static void Leave()
		{
			if (_moved != null)
			{
				_moved();
				_moved = null;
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
			if (FlashDisplay.Find(path) == null)
			{
				Console.WriteLine("[player] no Flash control at " + path);
				return;
			}
			Action restore = PointAt(path);
			Frame();
			Press(button);
			restore();
			Frame();
		}

		/// <summary>Presses and releases the button where the pointer is.</summary>
		private static void Press(KeyCode button)
		{
			Input.PressKey(button);
			Frame();
			Input.ReleaseKey(button);
			Frame();
			Frame();
		}

		/// <summary>
		/// Puts the pointer on a Flash control's path, a scene object (its name; a copy of a prefab
		/// also by the prefab's name; the second of a name as name#2) or a screen point "X,Y" (pixels
		/// from the bottom left). Returns what ends a control's being set apart, null for no target.
		/// </summary>
		private static Action PointAt(string target)
		{
			DisplayObject control = FlashDisplay.Find(target);
			if (control != null)
			{
				Action restore;
				Input.mousePosition = FlashDisplay.PointAt(control, out restore);
				EngineLoop.PointedObject = null;
				return restore;
			}
			string[] xy = target.Split(',');
			float x, y;
			if (xy.Length == 2 && float.TryParse(xy[0], NumberStyles.Float, CultureInfo.InvariantCulture, out x)
				&& float.TryParse(xy[1], NumberStyles.Float, CultureInfo.InvariantCulture, out y))
			{
				Input.mousePosition = new Vector3(x, y, 0f);
				RaycastHit hit;
				EngineLoop.PointedObject = Camera.main != null && Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit) ? hit.collider.gameObject : null;
				return delegate { };
			}
			GameObject go = SceneObject(target);
			if (go == null)
			{
				return null;
			}
			Vector3 point = Camera.main != null ? Camera.main.WorldToScreenPoint(go.transform.position) : Input.mousePosition;
			Input.mousePosition = new Vector3(point.x, point.y, 0f);
			EngineLoop.PointedObject = go;
			return delegate { };
		}

		/// <summary>The scene object of that name, or of that prefab's copy; "name#2" for the second.</summary>
		private static GameObject SceneObject(string target)
		{
			int hash = target.LastIndexOf('#');
			int index = 1;
			if (hash > 0 && int.TryParse(target.Substring(hash + 1), out index))
			{
				target = target.Substring(0, hash);
			}
			foreach (Object o in Object.FindObjectsOfType(typeof(GameObject)))
			{
				GameObject go = (GameObject)o;
				if ((go.name == target || go.name == target + "(Clone)") && --index == 0)
				{
					return go;
				}
			}
			return null;
		}

		/// <summary>Presses the left button on one target, moves the pointer to the other in steps and releases it there.</summary>
		private static void Drag(string rest)
		{
			int space = rest.IndexOf(' ');
			Action restore = space < 0 ? null : PointAt(rest.Substring(0, space));
			if (restore == null)
			{
				Console.WriteLine("[player] drag: no target at " + (space < 0 ? rest : rest.Substring(0, space)));
				return;
			}
			Frame();
			Input.PressKey(KeyCode.Mouse0);
			Frame();
			restore();
			Vector3 from = Input.mousePosition;
			restore = PointAt(rest.Substring(space + 1));
			if (restore == null)
			{
				Console.WriteLine("[player] drag: no target at " + rest.Substring(space + 1));
				restore = delegate { };
			}
			Vector3 to = Input.mousePosition;
			for (int step = 1; step <= DragSteps; step++)
			{
				Input.mousePosition = Vector3.Lerp(from, to, step / (float)DragSteps);
				Frame();
			}
			Input.ReleaseKey(KeyCode.Mouse0);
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
			Console.WriteLine("[screen] cursor " + (Cursor.Shown == null ? "arrow" : Cursor.Shown.name));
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
