// Stand-in of the maker's native library: the window, crash handler, memory and battle process calls.
using System;
using System.ComponentModel;
using System.Diagnostics;
using UnityEngine;

namespace Native
{
	/// <summary>
	/// The window is always active and never resized from outside; window calls keep nothing.
	/// The battle program is started as a process and watched until it ends.
	/// </summary>
	public static class NativeCode
	{
		/// <summary>Exit code of the battle program when the player chose to leave the game.</summary>
		private const int EXIT_GAME_CODE = 2;

		private static Process _battleground;

		public static bool IsWindowActiveNative()
		{
			return true;
		}

		public static void FlashCastleWindow(int width, int height)
		{
		}

		public static void ClipCursorForFullScreen(bool fullScreen)
		{
		}

		/// <summary>The user never resizes the window here.</summary>
		public static bool CheckForWindowResize(ref int width, ref int height)
		{
			return false;
		}

		public static void MakeResizeble(int minWidth, int minHeight, int desktopOffset)
		{
		}

		public static void SaveWindowState()
		{
		}

		public static void RestoreWindowState()
		{
		}

		public static void SetWindowMoveMode(bool isIgnore)
		{
		}

		public static void GetCurrentDesktopResolution(ref int width, ref int height)
		{
			Resolution desktop = Screen.currentResolution;
			width = desktop.width;
			height = desktop.height;
		}

		public static void PrepareTransition(int width, int height, int fullScreen)
		{
		}

		public static void HideUnityWindow()
		{
		}

		public static void ForceUnityUnload()
		{
		}

		/// <summary>
		/// Starts the program the command line names first, with the rest as its arguments, from
		/// the current folder. Returns 1 when it started, 0 when it could not be started.
		/// </summary>
		public static int StartBattleground(string commandLine, int fullScreen, int spectatorMode)
		{
			int split = commandLine.IndexOf(' ');
			string program = split < 0 ? commandLine : commandLine.Substring(0, split);
			string arguments = split < 0 ? string.Empty : commandLine.Substring(split + 1);
			try
			{
				_battleground = Process.Start(program, arguments);
			}
			catch (Win32Exception)
			{
				_battleground = null;
				return 0;
			}
			return 1;
		}

		/// <summary>
		/// 0 while the battle program runs; when it has ended, 2 if the player chose to leave the
		/// game, otherwise 1. Without a battle program it has ended.
		/// </summary>
		public static int CheckGameProcess(int fullScreen)
		{
			if (_battleground == null)
			{
				return 1;
			}
			if (!_battleground.HasExited)
			{
				return 0;
			}
			int exitCode = _battleground.ExitCode;
			_battleground.Dispose();
			_battleground = null;
			return exitCode == EXIT_GAME_CODE ? EXIT_GAME_CODE : 1;
		}

		public static long mono_gc_get_heap_size()
		{
			return GC.GetGCMemoryInfo().HeapSizeBytes;
		}

		public static long mono_gc_get_used_size()
		{
			return GC.GetTotalMemory(false);
		}

		/// <summary>The number of the collector's generations.</summary>
		public static int mono_gc_get_heap_sections()
		{
			return GC.MaxGeneration + 1;
		}

		public static double GetMouseScrollWheelAxis()
		{
			return Input.GetAxis("Mouse ScrollWheel");
		}

		/// <summary>No crash handler: the handler is accepted and never called.</summary>
		public static void RegisterHandler(string version, Func<string> getStack)
		{
		}

		public static void EmulateCrash()
		{
			Environment.FailFast("Emulated crash");
		}
	}
}
