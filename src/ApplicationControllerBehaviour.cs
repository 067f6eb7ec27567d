/*
 * Intercepts application quit so the game can stop the castle data daemon and then log out or
 * leave the server queue before it really exits. OnApplicationQuit cancels each quit attempt and
 * stops the daemon. OnDaemonStopped then either quits at once or sends a logout or queue-cancel
 * request. The response handler, the error handler and the timer in Update all end in QuitExactly,
 * which calls Application.Quit at most once. SetCastleDataDaemonBehaviour must run before any quit
 * attempt, because OnApplicationQuit dereferences the controller it stores. The class also saves
 * the login key whenever authorization data changes, and supplies a handler that fills profiler
 * snapshots.
 */
using System;
using System.Collections.Generic;
using CastleDataDaemon;
using CastleTypes;
using Lobby.Configs;
using Lobby.GameServer;
using Lobby.Tools;
using Native;
using CydeRa;
using UnityEngine;
using ModelData;
using ModelData.BasicTypes;
using Profiler = CydeRa.Profiler;

public class ApplicationControllerBehaviour : MonoBehaviour
{
	/// <summary>
	/// The logout request that was sent. Responses and errors are matched against it by reference,
	/// and a non-null value also blocks a second logout.
	/// </summary>
	private LogoutRequest _logoutRequest;
	/// <summary>
	/// Set once a queue-cancel request has been sent. Like _logoutRequest, it keeps
	/// StartLogoutAndQuit from sending anything twice.
	/// </summary>
	private bool _queueCanelationStarted;

	/// <summary>
	/// Seconds, compared with _logoutTime. Both timeouts are 5, so the two checks in Update fire on
	/// the same frame.
	/// </summary>
	private const float _logoutRequestedTimeout = 5.0f;
	private const float _logoutReserveTimeout = 5.0f;
	private float _logoutTime;

	/// <summary>
	/// Set after the first quit attempt moves to the logout path. From then on Update counts time,
	/// and any later quit attempt is only cancelled.
	/// </summary>
	private bool _quitWasCanceled;
	private bool _quit;
	/// <summary>
	/// True while the daemon is stopping. Quit attempts made during that wait are ignored.
	/// </summary>
	private bool _waitingForDaemon;
	private ActionManager _actionManager;
	private CastleDataDaemonController _castleDataDaemonController;

	/// <summary>
	/// When true, OnDaemonStopped quits directly and skips logout.
	/// </summary>
	public static bool IsSessionStarted = false;

	public void Init()
	{
		CLI.Debug("persistentDataPath {0}", Application.persistentDataPath);
		CLI.Debug("dataPath {0}", Application.dataPath);
	}

	/// <summary>
	/// The order matters: the lifetime profiler timer is stopped and stored first, logging is
	/// re-enabled at the configured level, then logs are freed, Unity logs are copied, and the
	/// personal log folder is pruned. For example, with StoreLogsDaysCount = 7 the cutoff passed is
	/// now minus 7 days.
	/// </summary>
	private void FlushLogs()
	{
		CLI.Debug("Flushing logs...");
		Profiler.Stop("FullLifeCycle");
		Profiler.Store();
		CLI.TurnOnLogs(Utils.GetCurrentLogLevel());
		CLI.FreeLogs();
		Utils.CopyUnityLogs();
		Utils.DeleteAllOutOfDateFiles(EnvironmentUtils.PersonalLogFolder, DateTime.Now.AddDays(-Config.StoreLogsDaysCount));
	}

	private void OnApplicationQuit()
	{
        CLI.Debug("OnApplicationQuit called");
		// Each quit attempt is cancelled here, so the process ends only when a later
		// Application.Quit from the direct-quit branch goes through.
		Application.CancelQuit();

		if (_waitingForDaemon)
		{
			CLI.Debug("Trying to quit application, but it wating for daemon stop. Canceled.");
			return;
		}
		
		if (_castleDataDaemonController.IsRunning())
		{				
			CLI.Debug("Trying to stop castle data daemon");
			_waitingForDaemon = true;
			// OnDaemonStopped runs as the callback once the daemon stops or the timeout passes.
			_castleDataDaemonController.Stop(Config.CastleDataDaemonStopTimeout, OnDaemonStopped);
		}
		else
		{
			OnDaemonStopped();
		}
	}

	private void OnDaemonStopped()
	{
		CLI.Debug("Castle data daemon stopped");
		_waitingForDaemon = false;

		if (Application.isEditor && Accessor.ActionManager != null && Accessor.ActionManager.OfflineMode)
		{
			Accessor.ActionManager.SaveUserInfoAndModelDataAndConfigData();
		}

		ActionManager am = Accessor.ActionManager;
		// && binds tighter than ||, so this reads: editor, or session started, or already
		// quitting, or no action manager, or (not logged in and not waiting in the queue), or sync
		// state None. When QuitExactly re-enters through OnApplicationQuit, _quit is already true,
		// so this branch is taken.
		if (Application.isEditor || IsSessionStarted || _quit || am == null || (!am.AlreadyLogged && am.SynchState != SynchronizationState.QueueWaitResponse || am.SynchState == SynchronizationState.None))
		{
			// editor or not logged in or forced quit
			CLI.Debug("Direct quit");
			FlushLogs();
			Application.Quit();
			return;
		}
		
		// On a later quit attempt after logout has begun, the attempt is only cancelled. The
		// pending request and the Update timeouts finish the quit.
		if (_quitWasCanceled)
		{
			// ha-ha, second try, now base controller stopping ALL his waitings for quit...
			Application.CancelQuit();
			return;
		}

		// Reached only once, because _quitWasCanceled is set below, so these handlers are never
		// subscribed twice.
		Accessor.ActionManager.OnErrorReceivedEvent += OnNetRequestError;
		Accessor.ActionManager.OnResponseReceivedEvent += OnNetRequestResponse;
		Application.CancelQuit();
		
		// Если в данный момент выполняется процесс логина, то необходимо дождаться его завершения.
		// В обратном случае можно сразу начать процесс логаута и квита.
		if (Accessor.ActionManager.SynchState == SynchronizationState.Login || Accessor.ActionManager.SynchState == SynchronizationState.ReLogin)
		{
			// OnNetRequestResponse calls StartLogoutAndQuit when the login response arrives. Until
			// then, the Update timeout still limits the wait.
			CLI.Debug("Now login state. Wait end of login state for logout.");
		}
		else
		{
			StartLogoutAndQuit();
		}

		_quitWasCanceled = true;
	}

	/// <summary>
	/// A logout or queue-cancel response ends the app. A login response starts the deferred logout.
	/// Every other response is ignored.
	/// </summary>
	private void OnNetRequestResponse(OnReceivedArgs args, OnErrorReceivedArgs errorArgs)
	{
		Request request = args.RequestUnit.Request;
		if (_logoutRequest != null && request == _logoutRequest)
		{
			CLI.Debug("OnNetRequestResponse: Logout end.");
			QuitExactly();
		}
		else if (IsQueueCancelationRequest(request))
		{
			CLI.Debug("OnNetRequestResponse: Queue cancelation end.");
			QuitExactly();
		}
		else if (IsLoginRequest(request))
		{
			StartLogoutAndQuit();
		}
	}

	private void OnNetRequestError(object sender, OnErrorReceivedArgs args)
	{
		Request request = args.RequestUnit.Request;
		// Any failure of login, logout or queue cancel quits at once, because no further step
		// could follow it.
		if (request == _logoutRequest || IsLoginRequest(request) || IsQueueCancelationRequest(request))
		{
			CLI.Debug("OnNetRequestError: Login/Logout or queue cancelation failed.");
			QuitExactly();
		}
	}

	/// <summary>
	/// _logoutTime starts counting after the first cancelled quit. StartLogoutAndQuit resets it to
	/// 0. For example, if a login finishes 3 s after the quit attempt, the logout then gets another
	/// 5 s before the app is forced to quit.
	/// </summary>
	private void Update()
	{
		if (_quitWasCanceled)
		{
			_logoutTime += Time.deltaTime;
			if (_logoutRequest != null || _queueCanelationStarted)
			{
				if (_logoutTime > _logoutRequestedTimeout)
				{
					CLI.Debug("Logout: request timeout logout.");
					QuitExactly();
				}
			}

			if (_logoutTime > _logoutReserveTimeout)
			{
				CLI.Debug("Logout: Logout time exceeded {0}.", _logoutReserveTimeout);
				QuitExactly();
			}
		}
	}

	/// <summary>
	/// Выполняет логаут.
	/// </summary>
	private void StartLogoutAndQuit()
	{
		CLI.Debug("StartLogoutAndQuit...");
		// Only one logout or queue cancel is ever sent. A repeat call (for example, a second login
		// response) does nothing.
		if (_logoutRequest == null && _queueCanelationStarted == false)
		{
			_logoutTime = 0.0f;
			// While the client waits in the queue, it cancels its place instead of logging out.
			if(Accessor.ActionManager.SynchState == SynchronizationState.QueueWaitResponse)
			{
				CLI.Debug("StartLogoutAndQuit: Queue cancelation started");
				Accessor.ActionManager.QueueCancelRequest();
				_queueCanelationStarted = true;
			}
			else
			{
				CLI.Debug("StartLogoutAndQuit: Logout started");
				Accessor.ActionManager.EnableAutoLogin = false;
				_logoutRequest = new LogoutRequest(false);
				Accessor.ActionManager.LogoutRequest(_logoutRequest);
				// Auto-login is switched off before sending and further request processing is
				// disabled after it, so no new login starts while the app is quitting.
				Accessor.ActionManager.DisableRequestProcessing = true;
				
				// In offline mode no response is expected, so the app flushes logs and quits right
				// away.
				if (Accessor.ActionManager.OfflineMode)
				{
					FlushLogs();
					QuitExactly();
				}
			}
		}
	}
	
	/// <summary>
	/// Guarded by _quit so Application.Quit is issued once. Setting _quit also sends the re-entered
	/// OnDaemonStopped down the direct-quit branch.
	/// </summary>
	public void QuitExactly()
	{
		if (!_quit)
		{
			_quit = true;
			Application.Quit();
		}
	}
	
	/// <summary>
	/// Compares exact runtime types, so subclasses of these request types are not counted.
	/// </summary>
	private bool IsLoginRequest(Request request)
	{
		return request.GetType() == typeof(LoginRequest) ||
			   request.GetType() == typeof(ZzLoginRequest) ||
			   request.GetType() == typeof(SnLoginRequest);
	}

	private bool IsQueueCancelationRequest(Request request)
	{
		return request.GetType() == typeof(QueueCancelRequest);
	}

	/// <summary>
	/// Unsubscribes from the previous manager first, so swapping managers never leaves a duplicate
	/// handler.
	/// </summary>
	public void SetActionManager(ActionManager actionManager)
	{
		if (_actionManager != null)
		{
			_actionManager.OnAuthorizationDataChange -= OnAuthDataChange;
		}
		
		_actionManager = actionManager;
		_actionManager.OnAuthorizationDataChange += OnAuthDataChange;
	}

	public void SetCastleDataDaemonBehaviour(CastleDataDaemonController castleDataDaemonController)
	{
		_castleDataDaemonController = castleDataDaemonController;
	}
	
	/// <summary>
	/// Copies the current login key into CachedConfig and writes that config to its file in the
	/// personal scope.
	/// </summary>
	private void OnAuthDataChange()
	{
		CachedConfig.LoginKey = _actionManager.UserInfo.LoginKey;
		CLI.Store(Scope.Personal, CachedConfig.CachedConfigFileName, typeof(CachedConfig));
	}

	private static int GetObjectsRuntimeMemory(UnityEngine.Object[] objects)
	{
		int size = 0;
		return size;
	}
	
	/// <summary>
	/// обработчик вызова снапшота в профайлере
	/// </summary>
	public static void OnProfilerCollectSnapshot(object sender, Profiler.CollectSnapshotEventArgs snapshot)
	{
		// Per-type object counts are gathered only at profiler level 2. The duration and heap
		// figures below are added at every level.
		if (Config.ProfilerLevel == 2)
		{
			// and if profiler has max level, try to do something cool
			UnityEngine.Object[] objects = Resources.FindObjectsOfTypeAll(typeof(UnityEngine.Object));
			Texture[] textures = Resources.FindObjectsOfTypeAll(typeof(Texture)) as Texture[];
			AudioClip[] audioClips = Resources.FindObjectsOfTypeAll(typeof(AudioClip)) as AudioClip[];
			Material[] materials = Resources.FindObjectsOfTypeAll(typeof(Material)) as Material[];
			Mesh[] meshes = Resources.FindObjectsOfTypeAll(typeof(Mesh)) as Mesh[];
			Component[] components = Resources.FindObjectsOfTypeAll(typeof(Component)) as Component[];
			GameObject[] gameObjects = Resources.FindObjectsOfTypeAll(typeof(GameObject)) as GameObject[];
			
			int objectsMemory = GetObjectsRuntimeMemory(objects);
			int texturesMemory = GetObjectsRuntimeMemory(textures);
			int audioClipsMemory = GetObjectsRuntimeMemory(audioClips);
			int materialsMemory = GetObjectsRuntimeMemory(materials);
			int meshesMemory = GetObjectsRuntimeMemory(meshes);
			int componentsMemory = GetObjectsRuntimeMemory(components);
			int gameObjectsMemory = GetObjectsRuntimeMemory(gameObjects);
			
			snapshot.Add("All", objects.Length);
			snapshot.Add("Textures", textures.Length);
			snapshot.Add("AudioClips", audioClips.Length);
			snapshot.Add("Meshes", meshes.Length);
			snapshot.Add("Materials", materials.Length);
			snapshot.Add("GameObjects", gameObjects.Length);
			snapshot.Add("Components", components.Length);
					
			snapshot.Add("AllMemory", objectsMemory, 0, Profiler.SnapshotValueFlags.Memory);
			snapshot.Add("TexturesMemory", texturesMemory, 0, Profiler.SnapshotValueFlags.Memory);
			snapshot.Add("AudioClipsMemory", audioClipsMemory, 0, Profiler.SnapshotValueFlags.Memory);
			snapshot.Add("MeshesMemory", meshesMemory, 0, Profiler.SnapshotValueFlags.Memory);
			snapshot.Add("MaterialsMemory", materialsMemory, 0, Profiler.SnapshotValueFlags.Memory);
			snapshot.Add("GameObjectsMemory", gameObjectsMemory, 0, Profiler.SnapshotValueFlags.Memory);
			snapshot.Add("ComponentsMemory", componentsMemory, 0, Profiler.SnapshotValueFlags.Memory);
		}
		
		// other stats for gathering
		snapshot.Add("Duration", Time.realtimeSinceStartup);
		// Passing false reads the managed heap size without forcing a garbage collection first.
		snapshot.Add("GCMemoryHeap", (int)System.GC.GetTotalMemory(false), 0, Profiler.SnapshotValueFlags.Memory);

		// add GC heap size
		snapshot.Add("MonoGCMemoryHeap",  (int)Native.NativeCode.mono_gc_get_heap_size(), 0, Profiler.SnapshotValueFlags.Memory);
		snapshot.Add("MonoGCMemoryUsed", (int)Native.NativeCode.mono_gc_get_used_size(), 0, Profiler.SnapshotValueFlags.Memory);

		// add unity heap size
		snapshot.Add("UnityMemoryHeap", (int)UnityEngine.Profiler.usedHeapSize, 0, Profiler.SnapshotValueFlags.Memory);
	}
}
