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
