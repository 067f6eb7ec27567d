using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Castle.Tests
{
	/// <summary>Starts each test on a fresh engine, driven by the host's scenes with a fixed step.</summary>
	public abstract class EngineTest : IDisposable
	{
		protected const float Step = 1f / 30f;
		protected readonly StringWriter Log = new StringWriter();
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

		/// <summary>Starts offline, picks a side and a name, and runs until the castle's main screen is up.</summary>
		protected void StartAsNewPlayer(string side)
		{
			// The client adds its config folders once a process; each test starts it as a new process would.
			CydeRa.CLI.CommandsManager.ConfigSearchFolders.Clear();
			Application.LoadLevel("LoginScene");
			Seconds(3f);
			Assert.True(Player.FlashDisplay.Find("selectFraction") != null, Log.ToString());
			ClickControl("selectFraction/choiseFraction_pnl/" + side);
			Player.FlashDisplay.Focus((Flash.TextField)Player.FlashDisplay.Find("selectFraction/choiseFraction_pnl/inputTextPlayerName_mc/txt"));
			Input.Type("Tester");
			Frames(2);
			ClickControl("selectFraction/choiseFraction_pnl/play_btn");
			Seconds(5f);
		}

		public void Dispose()
		{
			EngineLoop.Reset();
			Debug.Output = Console.Out;
			if (Directory.Exists(_persistent))
			{
				Directory.Delete(_persistent, true);
			}
		}
	}
}
