using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;
using CydeRa;
using CydeRa.Configs;
using CydeRa.Listeners;
using CydeRa.Log;
using Lobby.Configs;
using UnityEngine;
using Xunit;

namespace Castle.Tests
{
	public class CydeRaTests : EngineTest
	{
		private readonly string _folder = Path.Combine(Path.GetTempPath(), "castle-cydera-" + Guid.NewGuid().ToString("N"));

		/// <summary>A console command holder as UnityConsoleCommands is one.</summary>
		private class VolumeCommands
		{
			public readonly List<float> Volumes = new List<float>();

			[Config("volume")]
			public void SetVolume(string[] args)
			{
				Volumes.Add(float.Parse(args[0], CultureInfo.InvariantCulture));
			}
		}

		[Fact]
		public void HotKeysAndCachedLoginKeyGoThroughTheirSettingsFiles()
		{
			CLI.CommandsManager.ConfigSearchFolders[Scope.User] = _folder;
			CLI.CommandsManager.ConfigSearchFolders[Scope.Personal] = _folder;
			string hotKeys = HotKeysConfig.HotKeysConfigFileName;
			try
			{
				// A missing file is no load; the defaults are then written out, as at start.
				Assert.False(CLI.Load(hotKeys, Scope.User, typeof(HotKeysConfig)));
				CLI.Store(Scope.User, hotKeys, typeof(HotKeysConfig));
				ConfigSaver.UpdateVar(Scope.User, hotKeys, "close", KeyCode.Q);

				Assert.True(CLI.Load(hotKeys, Scope.User, typeof(HotKeysConfig)));
				Assert.Equal(KeyCode.Q, HotKeysConfig.Close);
				Assert.Contains("arrow_up UpArrow", File.ReadAllLines(Path.Combine(_folder, hotKeys)));

				CachedConfig.LoginKey = "key of 42";
				CLI.Store(Scope.Personal, CachedConfig.CachedConfigFileName, typeof(CachedConfig));
				CachedConfig.LoginKey = null;
				CLI.Load(CachedConfig.CachedConfigFileName, Scope.Personal, typeof(CachedConfig));
				Assert.Equal("key of 42", CachedConfig.LoginKey);
			}
			finally
			{
				ConfigSaver.UpdateVar(Scope.User, hotKeys, "close", KeyCode.Escape);
				CLI.Load(hotKeys, Scope.User, typeof(HotKeysConfig));
				CLI.CommandsManager.ConfigSearchFolders.Remove(Scope.User);
				CLI.CommandsManager.ConfigSearchFolders.Remove(Scope.Personal);
				Directory.Delete(_folder, true);
			}
		}

		[Fact]
		public void LogLevelDropsTheLowerMessagesBeforeTheListeners()
		{
			CLI.AddListener(new UnityDebugLogListener());
			CLI.TurnOnLogs(Level.Info);

			CLI.Debug("hidden {0}", 1);
			CLI.Warning("shown {0}", 2);

			Assert.DoesNotContain("hidden 1", Log.ToString());
			Assert.Contains("WARNING: shown 2", Log.ToString());
		}

		[Fact]
		public void CommandsWaitForTheBusyQueueAndFailuresAreLogged()
		{
			CLI.AddListener(new UnityDebugLogListener());
			CLI.TurnOnLogs(Level.Debug);
			VolumeCommands commands = new VolumeCommands();
			CLI.CommandsManager.CollectMethods(commands);

			CLI.CommandsManager.CommandsQueueBusy = true;
			CLI.Execute("volume 0.5");
			Assert.Empty(commands.Volumes);
			CLI.CommandsManager.CommandsQueueBusy = false;
			Assert.Equal(new[] { 0.5f }, commands.Volumes);

			CLI.Execute("volum 1");
			CLI.Execute("volume");
			Assert.Contains("WARNING: Unknown command 'volum'", Log.ToString());
			Assert.Contains("ERROR: Command 'volume' failed: System.IndexOutOfRangeException", Log.ToString());
			Assert.Contains("volume", CLI.CommandsManager.GetPossibleCommands("vol"));
		}

		[Fact]
		public void UnityExceptionOpensAnAssertMessageBox()
		{
			MessagesUIListener boxes = new MessagesUIListener("Asserts", Level.Assert, Level.DataAssert, Level.Error);
			CLI.AddListener(boxes);
			CLI.TurnOnLogs(Level.Debug);
			UnityLogToCLIMirror.Attach();

			UnityEngine.Debug.LogException(new InvalidOperationException("boom"));
			Frames(1);
			// The listener stays with CLI; it is silenced so no later test gets its boxes.
			boxes.SetFilter();

			string drawn = string.Join("\n", GUI.LastFrame);
			Assert.Contains("Window: Assert (", drawn);
			Assert.Contains("TextArea: InvalidOperationException: boom", drawn);
			GUI.Click("Close");
			Frames(2);
			Assert.DoesNotContain("boom", string.Join("\n", GUI.LastFrame));
		}

		[Fact]
		public void ProfilerReportNestsTheSections()
		{
			string report = Path.Combine(_folder, "ProfilerReport.xml");
			CydeRa.Profiler.Init(report, 1);
			CydeRa.Profiler.CollectSnapshot += delegate(object sender, CydeRa.Profiler.CollectSnapshotEventArgs snapshot)
			{
				snapshot.Add("Heap", 2048, 0, CydeRa.Profiler.SnapshotValueFlags.Memory);
			};

			CydeRa.Profiler.Start("FullLifeCycle", "Life");
			CydeRa.Profiler.Start("Static Data");
			CydeRa.Profiler.Stop("Static Data");
			CydeRa.Profiler.Store();

			XmlDocument xml = new XmlDocument();
			xml.Load(report);
			Directory.Delete(_folder, true);
			XmlElement outer = (XmlElement)xml.SelectSingleNode("/ProfilerReport/Section[@name='FullLifeCycle']");
			Assert.Equal("true", outer.GetAttribute("running"));
			Assert.NotNull(outer.SelectSingleNode("Section[@name='Static Data']/Stop/Value[@name='Heap' and @value='2' and @unit='KB']"));
		}

		[Fact]
		public void ALineTypedIntoTheConsoleRunsAndItsAnswerShowsThere()
		{
			ConsoleUnityUI console = new ConsoleUnityUI((Level[])Enum.GetValues(typeof(Level)));
			CLI.AddListener(console);
			CLI.TurnOnLogs(Level.Debug);
			Frames(1);

			Input.TapKey(KeyCode.BackQuote);
			Frames(3);
			Input.Type("no_such_command 1");
			Frames(1);
			Input.TapKey(KeyCode.Return);
			Frames(2);
			GUI.Click("Default(1)");
			Frames(2);

			Assert.Contains(GUI.LastFrame, line => line.Contains("TextArea") && line.Contains("Unknown command 'no_such_command'"));
			Assert.Contains(GUI.LastFrame, line => line.Trim() == "TextField");
			Input.TapKey(KeyCode.BackQuote);
			Frames(3);
			Assert.Empty(GUI.LastFrame);
		}
	}
}
