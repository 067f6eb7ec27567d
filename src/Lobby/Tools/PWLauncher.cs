/*
 * Hands the lobby over to an external battleground process and restores the lobby when the process
 * returns. Launch stores the session parameters, stops the castle data daemon if it is running,
 * and then fades the screen to black with a SceneFade. When the fade ends, the RedrawAndStart
 * coroutine hides the Unity window in fullscreen, mutes sound and starts the battleground with a
 * built command line. It then either quits the application or polls the native process until it
 * returns, reloads settings, restarts the daemon and music, fades back in and raises
 * PvxSessionEndEvent. SetCastleDataDaemonController must be called before Launch, because Launch
 * calls methods on that controller.
 */
using System;
using System.IO;
using System.Collections;

using UnityEngine;

using CydeRa;
using Profiler = CydeRa.Profiler;

using Unity.Components;
using Unity.Components.SoundsManager;

using Render;

using Lobby.Configs;

namespace Lobby.Tools
{
	public class PWLauncher : MonoBehaviour
	{
		/// <summary>
		/// Acts as a one-shot latch: once Launch sets it to true, further Launch calls do nothing.
		/// Nothing in this class sets it back to false.
		/// </summary>
		private bool _isLaunching = false;
		private string _sessionID;
		private string _mapId;
		/// <summary>
		/// Holds the lobby's own command line when one was captured. When it is empty, the lobby
		/// stays alive during the session and waits for the battleground to finish.
		/// </summary>
		private string _commandLine;
		
		private string _serverName;
		private string _serverKey;
		private string _serverSecret;
		private long _uid;
		private bool _isSpectatorMode = false;
		
		/// <summary>
		/// The current fade overlay object. It is created for the fade to black, and after the
		/// session it is destroyed and replaced by a new one for the fade back.
		/// </summary>
		private GameObject _gFade;
		
		private CastleDataDaemon.CastleDataDaemonController _castleDataDaemonController;
		
		/// <summary>
		/// Raised at the very end of RedrawAndStart, after the lobby has been reinitialised. It is
		/// not raised when the application quits instead.
		/// </summary>
		public event System.Action<PWLauncher> PvxSessionEndEvent;
		/// <summary>
		/// Raised when the screen is fully black, before the launch coroutine starts.
		/// </summary>
		public event System.Action<PWLauncher> FadeInCompleted;
		
		public void LaunchSpectatorMode(string sessionID, string mapId, string perfConfigPath, string serverName, long uid, string key, string secret)
		{
			Launch(sessionID, mapId, perfConfigPath, serverName, uid, key, secret, true);
		}

		public void Launch(string sessionID, string mapId, string perfConfigPath, string serverName, long uid, string key, string secret)
		{			
			Launch(sessionID, mapId, perfConfigPath, serverName, uid, key, secret, false);
		}

		public void Launch(string sessionID, string mapId, string perfConfigPath, string serverName, long uid, string key, string secret, bool isSpectatorMode)
		{	
			if (!this._isLaunching)
			{
				this._isSpectatorMode = isSpectatorMode;
				this._sessionID = sessionID;
				this._mapId = mapId;
				this._isLaunching = true;
				
				this._serverName = Config.GameServerHost;
				this._serverName = this._serverName.Trim('/');
				this._serverName = this._serverName + "/" + serverName;
				this._serverKey = key;
				this._serverSecret = secret;
				this._uid = uid;			
				
				this.ResetCurrentDirectory();
			
				// Only Windows players with less memory than Config.MinMemorySize keep the
				// original command line. A non-empty value makes RedrawAndStart quit the lobby
				// during the battleground instead of waiting for it.
				if (Application.platform == RuntimePlatform.WindowsPlayer && SystemInfo.systemMemorySize < Config.MinMemorySize)
				{
					this._commandLine = CommandLineUtilities.GetOriginalCommandLine();
				}
				else
				{	                
					this._commandLine = string.Empty;
				}
				
				// The fade must not begin until the daemon has stopped, so StartFadeIn is passed
				// to Stop as its completion callback. When the daemon is not running, the fade
				// starts at once.
				if (this._castleDataDaemonController.IsRunning())
				{
					this._castleDataDaemonController.Stop(Config.CastleDataDaemonStopTimeout, this.StartFadeIn);
				}
				else
				{
					this.StartFadeIn();
				}
				
				CLI.Debug("Fading screen before PvX launching...");
			}
		}
		
		private void StartFadeIn()
		{
			CLI.Debug("StartFadeIn...");

			// Creates a new overlay that goes from transparent to black over one second.
			// OnFadeInComplete continues the launch once it finishes.
			this._gFade = new GameObject("Fade");
			var fade = this._gFade.AddComponent<SceneFade>();
			fade.FadeComplete += this.OnFadeInComplete;
			fade.StartFadeIn(1.0f);
		}

		public void SetCastleDataDaemonController(CastleDataDaemon.CastleDataDaemonController castleDataDaemonController)
		{
			this._castleDataDaemonController = castleDataDaemonController;
		}

		private void ResetCurrentDirectory()
		{
			string targetCurrentDirectory = EnvironmentUtils.CastleExecutableDirectory;	
			CLI.Debug("Set working directory to {0}", targetCurrentDirectory);
			Directory.SetCurrentDirectory(targetCurrentDirectory);				
		}
		
		private void OnFadeInComplete(SceneFade sender)
		{
			if (this.FadeInCompleted != null)
			{
				this.FadeInCompleted(this);
			}

			// Unsubscribes before starting the coroutine. The same SceneFade object stays in
			// _gFade until RedrawAndStart destroys it.
			sender.FadeComplete -= this.OnFadeInComplete;
			
			StartCoroutine(this.RedrawAndStart());			
		}

		/// <summary>
		/// Used only for the fade back after the session. It removes its own overlay object once
		/// the screen is transparent again.
		/// </summary>
		private void OnFadeOutComplete(SceneFade sender)
		{		
			sender.FadeComplete -= this.OnFadeOutComplete;
			GameObject.Destroy(sender.gameObject);
		}		
		
		private IEnumerator RedrawAndStart()
		{
			Profiler.Start("Session transition", "Подготовка и запуск сессии");
			
			yield return new WaitForFixedUpdate();
		
			// Width and height are read after the first fixed-update wait. The same values go to
			// PrepareTransition and to the parentWidth and parentHeight arguments.
			bool fullscreen = PerformanceController.FullScreen;
			int width = Screen.width;
			int height = Screen.height;

			if (fullscreen)
			{
				Native.NativeCode.PrepareTransition(width, height, fullscreen ? 1 : 0);

				//с одного кадра не работает				
				yield return new WaitForFixedUpdate();
				
				// If Unity still reports fullscreen, the game switches to windowed silently before
				// the window is hidden. On OSX, optional extra waits from Config are added.
				if (Screen.fullScreen)
				{
					DelayedSettingsWatcher.SilentUnityFullScreenChange(false);
					yield return new WaitForFixedUpdate();
					
					if (Config.WaitForEndOfFrameBeforeSessionOSX && Application.platform == RuntimePlatform.OSXPlayer)
					{
						yield return new WaitForEndOfFrame();
					}

					if (Config.PauseBeforeSessionOSX > 0.0f && Application.platform == RuntimePlatform.OSXPlayer)
					{
						yield return new WaitForSeconds(Config.PauseBeforeSessionOSX);
					}
				}
				
				Native.NativeCode.HideUnityWindow();			
				yield return new WaitForFixedUpdate();
			}

			// Lobby music and UI sound are muted and the main music flow is stopped for the whole
			// session. Both are restored only on the waiting path below.
			Sound.MusicVolume = 0.0f;
			Sound.UIVolume = 0.0f;

			Accessor.ControllersHolder.SoundController.StopMainMusicFlow();
			
			Profiler.Stop("Session transition");			
			
			CLI.Debug("Starting battleground...\nserverName={0}, uid={1}, key={2}, fullscreen={3}, spectatorMode={4}, mapId={5}\n{6}", this._serverName, this._uid, this._serverKey, fullscreen, this._isSpectatorMode, this._mapId, Directory.GetCurrentDirectory());
			
			// Example: an empty secret is sent as "null", and an empty captured command line is
			// sent as "do_not_restart". mapId is appended only when it is non-empty.
			string sessionCommandLine = string.Format(
				"PW_Game.exe parentWidth {0} parentHeight {1} parentSessionLogin {2} serverName {3} uid {4} serverKey {5} serverSecret {6} castleCmdLn {7}",
				width,
				height,
				this._sessionID,
				this._serverName,
				this._uid,
				this._serverKey,
				string.IsNullOrEmpty(this._serverSecret) ? "null" : this._serverSecret,
				string.IsNullOrEmpty(this._commandLine) ? "do_not_restart" : this._commandLine);
			
			if (!string.IsNullOrEmpty(this._mapId))
			{
				sessionCommandLine += string.Format(" mapId {0}", this._mapId);
			}			
			
			Native.NativeCode.StartBattleground(sessionCommandLine, fullscreen ? 1 : 0, this._isSpectatorMode ? 1 : 0);
		
			//с одного кадра не работает
			yield return new WaitForFixedUpdate();

			// On this path the lobby marks the session as started, quits and unloads Unity, and
			// the coroutine ends without restoring anything.
			if (!string.IsNullOrEmpty(this._commandLine))
			{
				CLI.Debug("Closing castle during the battleground");
			
				ApplicationControllerBehaviour.IsSessionStarted = true;
				Application.Quit();	
				Native.NativeCode.ForceUnityUnload();
				yield break;
			}

			// The loop polls once per fixed update while the native check returns 0. If the check
			// throws, the exception is logged and result keeps its last value, so polling
			// continues.
			int result = 0;
			
			do
			{
				try							
				{
					result = Native.NativeCode.CheckGameProcess(fullscreen ? 1 : 0);
				}
				catch(Exception ex)
				{					
					CLI.Error("Exception catched during battleground {0}: {1}", ex.GetType().Name, ex.Message);
				}
				
				yield return new WaitForFixedUpdate();
			} while (result == 0);
			
			CLI.Debug("Return from battleground, result={0}", result);
			
			// A result of 2 closes the application. Any other non-zero result restores the lobby
			// below.
			if (result == 2)
			{
				CLI.Debug("Closing castle because player selected 'Exit' in battleground");
				Application.Quit();
				yield break;
			}
			
			Profiler.Start("After Session", "Инициализация объектов после возвращеия из сессии");

			this.ResetCurrentDirectory();
			CLI.Load(Config.SocialConfigFileName, Scope.PrevSession, typeof(Config));

			// After the session, the restore runs in this order: restart the daemon, reload and
			// apply performance settings, refresh the ignore list, then restart music.
			this._castleDataDaemonController.Start();
			PerformanceController.LoadSettings();
				
			PerformanceController.ApplySettings();
			
			Accessor.ControllersHolder.IgnoreListStorage.UpdateStorage();

			Accessor.ControllersHolder.SoundController.StartMainMusicFlow();

			Profiler.Stop("After Session");

			// The black overlay left from the fade-in is replaced by a new one that goes from
			// opaque to transparent, and OnFadeOutComplete destroys it.
			GameObject.Destroy(this._gFade);
			
			this._gFade = new GameObject("Fade");
			var fade = this._gFade.AddComponent<SceneFade>();
			fade.FadeComplete += this.OnFadeOutComplete;
			fade.StartFadeOut(1.0f);

			if (this.PvxSessionEndEvent != null)
			{
				this.PvxSessionEndEvent(this);
			}
		}
	}
}
