/*
 * Checks the CydeRa command and log layer: settings files are stored and loaded through per-scope
 * config folders, and logged Unity exceptions become message boxes. Typed console lines run as
 * commands and their answers are shown. The settings test points both scopes at a temporary folder
 * and restores the hotkeys in its finally block.
 */
using System;
using System.Collections.Generic;
using System.IO;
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
		/// <summary>
		/// xUnit makes a new instance for each test, so every test gets its own new temporary
		/// folder.
		/// </summary>
		private readonly string _folder = Path.Combine(Path.GetTempPath(), "castle-cydera-" + Guid.NewGuid().ToString("N"));

		[Fact]
		public void HotKeysAndCachedLoginKeyGoThroughTheirSettingsFiles()
		{
			// Both scopes point at the temporary folder, so Store and Load never touch real
			// settings.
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
				// The stored file holds one "name value" line for each key.
				Assert.Contains("arrow_up UpArrow", File.ReadAllLines(Path.Combine(_folder, hotKeys)));

				// The login key makes a round trip: stored, cleared in memory, then loaded back.
				CachedConfig.LoginKey = "key of 42";
				CLI.Store(Scope.Personal, CachedConfig.CachedConfigFileName, typeof(CachedConfig));
				CachedConfig.LoginKey = null;
				CLI.Load(CachedConfig.CachedConfigFileName, Scope.Personal, typeof(CachedConfig));
				Assert.Equal("key of 42", CachedConfig.LoginKey);
			}
			finally
			{
				// Close is set back to Escape and reloaded, so later tests see the default hotkey.
				ConfigSaver.UpdateVar(Scope.User, hotKeys, "close", KeyCode.Escape);
				CLI.Load(hotKeys, Scope.User, typeof(HotKeysConfig));
				CLI.CommandsManager.ConfigSearchFolders.Remove(Scope.User);
				CLI.CommandsManager.ConfigSearchFolders.Remove(Scope.Personal);
				Directory.Delete(_folder, true);
			}
		}

		[Fact]
		public void UnityExceptionOpensAnAssertMessageBox()
		{
			// The listener opens boxes only for the Assert, DataAssert and Error levels.
			MessagesUIListener boxes = new MessagesUIListener("Asserts", Level.Assert, Level.DataAssert, Level.Error);
			CLI.AddListener(boxes);
			CLI.TurnOnLogs(Level.Debug);
			// The mirror forwards Unity's log to CLI, which is how the exception reaches the
			// listener.
			UnityLogToCLIMirror.Attach();

			UnityEngine.Debug.LogException(new InvalidOperationException("boom"));
			Frames(1);
			// The listener stays with CLI; it is silenced so no later test gets its boxes.
			boxes.SetFilter();

			string drawn = string.Join("\n", GUI.LastFrame);
			Assert.Contains("Window: Assert (", drawn);
			Assert.Contains("TextArea: InvalidOperationException: boom", drawn);
			// Closing the box removes its text from the next frame.
			GUI.Click("Close");
			Frames(2);
			Assert.DoesNotContain("boom", string.Join("\n", GUI.LastFrame));
		}

		[Fact]
		public void ALineTypedIntoTheConsoleRunsAndItsAnswerShowsThere()
		{
			ConsoleUnityUI console = new ConsoleUnityUI((Level[])Enum.GetValues(typeof(Level)));
			CLI.AddListener(console);
			CLI.TurnOnLogs(Level.Debug);
			Frames(1);

			// The back-quote key opens the console, and three frames let it draw its text field.
			Input.TapKey(KeyCode.BackQuote);
			Frames(3);
			Input.Type("no_such_command 1");
			Frames(1);
			Input.TapKey(KeyCode.Return);
			Frames(2);

			Assert.Contains(GUI.LastFrame, line => line.Contains("TextArea") && line.Contains("Unknown command 'no_such_command'"));
			Assert.Contains(GUI.LastFrame, line => line.Trim() == "TextField");
			Input.TapKey(KeyCode.BackQuote);
			Frames(3);
			// A second back-quote closes it, and nothing more is drawn.
			Assert.Empty(GUI.LastFrame);
		}
	}
}
