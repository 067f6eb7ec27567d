/*
 * Drives the lobby client's startup as a chain of Unity coroutines and event callbacks. Start
 * shows a loading screen and sets up logs, configs, console and profiling. It then checks
 * graphics, picks a loader for static data, applies local overrides and hands control to the
 * entrance windows manager. The manager's events set up the server error handler and build the UI
 * dispatcher after authorization, and entrance completion loads the fraction's castle scene. After
 * the scene loads, InitializeSystemComponents builds billing, quests, the components accessor and
 * the controller holders. OnComponentsInitialized then starts camera, sound and an optional flyby
 * cutscene, and finally removes this component.
 */
using System.IO;
using CastleTypes;
using Lobby.Configs;
using System;
using System.Collections;
using System.Collections.Generic;
using Lobby.Controllers.DummyControllers.Chat;
using Lobby.Serialize;
using Lobby.ComponentsManagement;
using ModelData.Quests;
using ModelData.Utils;
using Native;
using Lobby.Tools;
using Unity.Components.CydeRa;
using Lobby.UI.EntranceWindows;
using CydeRa;
using Lobby.UI;
using Lobby.UI.InteractionInterfaces;
using Lobby.Controllers;
using Render;
using ViewModel;
using ModelData;
using Steamworks;
using Lobby.UI.Constructions.View;
using Unity.Components.SoundsManager.Tools;
using Unity.Components.SoundsManager.Data;
using UILocalization;
using CastleDataDaemon;
using Garreza;
using Lobby.Model;
using System.Diagnostics;
using UnityEngine;
using Color = UnityEngine.Color;

using Debug = UnityEngine.Debug;
using Object = UnityEngine.Object;
using Sound=Unity.Components.SoundsManager.Sound;
using Quest = CastleTypes.Quest;


/// <summary>
/// Loading manager responsible for all loading and initializing of components and controllers.
/// This class is the one to be used as operator for all initializations and assignments,
/// other classes are designed to be object storages.
/// </summary>
public class ComponentsLoadingManager : MonoBehaviour
{
    /// <summary>
    /// Passed to WebConfigLoader, which is used in shipping builds and as the fallback when no
    /// standalone static data file is found.
    /// </summary>
    public const string ImportResourcesPrefix = "AutoCopiedResources/";
    private const string PARENT_PROCESS_NAME = "PWLauncher.exe";

    /// <summary>
    /// Created first thing in Start and used by every later stage to show, update and finally hide
    /// the loading screen.
    /// </summary>
    private ComponentsManagement.ScreenBlocker _screenBlocker;
    /// <summary>
    /// Set when the graphics capability check fails; Start then stops and OnGUI keeps drawing the
    /// failure notice on every GUI pass.
    /// </summary>
    private bool _graphicCheckFailed;

    private EntranceWindowsManager _windowsManager;
    /// <summary>
    /// Stays null when Config.LoadUI is false, which is why the UI calls later in this class check
    /// it first.
    /// </summary>
    private IGameScreenDispatcher _dispatcher;
    /// <summary>
    /// Created by whichever entrance screen event fires first. OnEntranceComplete and
    /// InitializeSystemComponents use it without a null check, so one of those screen events has to
    /// fire before entrance completes.
    /// </summary>
    private ServerErrorHandler _errorHandler;

    /// <summary>
    /// Added in InitSystemComponents; InitializeSystemComponents reads its SteamInterface, so that
    /// method must run earlier.
    /// </summary>
    private SteamController _steamController;
    /// <summary>
    /// Created in InitSystemComponents, handed to ApplicationControllerBehaviour and started in
    /// Start, and later passed to ControllersHolder.
    /// </summary>
    private CastleDataDaemonController _castleDataDaemonController;
    
    /// <summary>
    /// Init system application control components.
    /// </summary>
    private void InitSystemComponents()
    {
        // Unity returns null when no object carries this tag, and the AddComponent call below
        // would then throw.
        var systemObjects = GameObject.FindGameObjectWithTag("SystemObjects");
        systemObjects.AddComponent(typeof(KeepALiveControllerBehaviour));
        systemObjects.AddComponent(typeof(PingControllerBehaviour));
        _steamController = systemObjects.AddComponent(typeof(SteamController)) as SteamController;
        _castleDataDaemonController = new CastleDataDaemonController();
    }

    /// <summary>
    /// Logs the scope's search folder plus the file name, then loads the given config types from
    /// it. A failed load is only logged, and startup carries on.
    /// </summary>
    private void LoadConfig(CydeRa.Scope scope, string fileName, params Type[] types)
    {
        CLI.Debug("Loading config {0}{1}...", CLI.CommandsManager.ConfigSearchFolders[scope], fileName);
        if (CLI.Load(fileName, scope, types))
        {
            CLI.Debug("Loading config...Ok");
        }
        else
        {
            CLI.Debug("Loading config failed.");
        }
    }

    /// <summary>
    /// Unlike LoadConfig, a failed load here writes a new hotkeys file with CLI.Store, so the next
    /// run finds one.
    /// </summary>
    private void LoadHotKeysConfig(CydeRa.Scope scope, string fileName, Type types)
    {
        CLI.Debug("Loading hotkeys config {0}{1}...", CLI.CommandsManager.ConfigSearchFolders[scope], fileName);
        if (CLI.Load(fileName, scope, types))
        {
            CLI.Debug("Loading hotkeys config...Ok");
        }
        else
        {
            CLI.Debug("Loading hotkeys config failed. Create new file");
            CLI.Store(scope, fileName, types);
        }
    }

    /// <summary>
    /// Folders are registered before any load because LoadConfig looks up
    /// ConfigSearchFolders[scope] for its log line. User and Session both point at the session
    /// config folder.
    /// </summary>
    private void SetUpConfigs()
    {
        CLI.CommandsManager.ConfigSearchFolders.Add(CydeRa.Scope.User, EnvironmentUtils.SessionConfigFolder);
        CLI.CommandsManager.ConfigSearchFolders.Add(CydeRa.Scope.Common, EnvironmentUtils.CommonConfigFolder);
        CLI.CommandsManager.ConfigSearchFolders.Add(CydeRa.Scope.Session, EnvironmentUtils.SessionConfigFolder);
        LoadConfig(CydeRa.Scope.Common, Config.SocialConfigFileName, typeof(Config), typeof(CachedConfig), typeof(HotKeysConfig));
        // Its result is not checked and nothing is logged for this load.
        CLI.Load(CachedConfig.CachedConfigFileName, CydeRa.Scope.Personal, typeof(CachedConfig));
        // Hot keys cfg
        LoadHotKeysConfig(CydeRa.Scope.User, HotKeysConfig.HotKeysConfigFileName, typeof(HotKeysConfig));
        // Logging turns on only after the configs above have been loaded.
        CLI.TurnOnLogs(Utils.GetCurrentLogLevel());
    }

    /// <summary>
    /// Runs before SetUpConfigs in Start, so the file listeners and the Unity log mirror already
    /// capture messages from config loading.
    /// </summary>
    private void SetupLogs()
    {
        FileListenerRegistrator.InitializeEFL(EnvironmentUtils.LogsFolderName);
        FileListenerRegistrator.InitializeFL(EnvironmentUtils.LogsFolderName, EnvironmentUtils.InitNow);
        CydeRa.Listeners.UnityLogToCLIMirror.Attach();
        CLI.Info(SystemInfoCollector.FullInfo);
    }

    private void SetUpConsole()
    {
        // Needs configs loaded first, since both conditions read Config flags.
        if (Config.ShowConsole && CLI.IsDebugVersion())
        {
            CLI.CommandsManager.CollectMethods(new UnityConsoleCommands());
            // Enum.GetValues returns an array of the enum's own type, so the cast yields every log
            // level and the console listens to all of them.
            Accessor.ConsoleUI = new CydeRa.Listeners.ConsoleUnityUI((Enum.GetValues(typeof(CydeRa.Log.Level))) as CydeRa.Log.Level[]);
            CLI.AddListener(Accessor.ConsoleUI);
            CLI.Debug("UnityConsoleUI initialized");
            if (Config.ShowAssertsMessageBoxes)
            {
                CLI.AddListener(new CydeRa.MessagesUIListener("Asserts", CydeRa.Log.Level.Assert, CydeRa.Log.Level.DataAssert, CydeRa.Log.Level.Error));
                CLI.Debug("Asserts UI listener initialized. Now Asserts, DataAsserts and Errors will be shown as message boxes.");
            }
        }
    }

    // Use this for initialization
    public IEnumerator Start()
    {
        // Must exist before anything else in Start, because the loading screen and all status
        // updates go through it.
        _screenBlocker = new ComponentsManagement.ScreenBlocker();

        RegisterCrashDumper();

        // On the macOS player, fullscreen is turned off and one frame passes before the loading
        // screen is shown.
        if (Application.platform == RuntimePlatform.OSXPlayer)
        {
            Screen.fullScreen = false;
            yield return new WaitForEndOfFrame();
        }

        _screenBlocker.ShowLoadingScreen();

        SetupLogs();

        SetUpConfigs();

        var binaryProfileFile = "";
        // The binary profiler is enabled only in debug builds or the editor, and only when
        // Config.BinaryProfiler is set.
        if (Debug.isDebugBuild || Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor)
        {
            if (Config.BinaryProfiler)
            {
                // Builds a name such as Title-config-version-BinaryProfile.log inside the logs
                // folder.
                binaryProfileFile = Path.Combine(EnvironmentUtils.LogsFolderName,
                  string.Format("{0}-{1}-{2}-{3}", AssemblyInfoAccessor.ShortTitle, AssemblyInfoAccessor.Configuration, AssemblyInfoAccessor.FullVersion, "BinaryProfile.log"));
                CLI.Debug("Unity binary profiler writing to '{0}'", binaryProfileFile);
                UnityEngine.Profiler.logFile = binaryProfileFile;
                UnityEngine.Profiler.enableBinaryLog = true;
                UnityEngine.Profiler.enabled = true;
            }
        }
        
        SetUpConsole();
        // The profiler report uses the same naming scheme, ending in ProfilerReport.xml, and the
        // level set in the config.
        CydeRa.Profiler.Init(Path.Combine(EnvironmentUtils.LogsFolderName,
          string.Format("{0}-{1}-{2}-{3}", AssemblyInfoAccessor.ShortTitle, AssemblyInfoAccessor.Configuration, AssemblyInfoAccessor.FullVersion, "ProfilerReport.xml")), Config.ProfilerLevel);

        CydeRa.Profiler.CollectSnapshot += ApplicationControllerBehaviour.OnProfilerCollectSnapshot;

        // Sections are opened and closed by key. "Components Loading" is closed at the end of
        // OnComponentsInitialized, and "Graphics settings" after the one-second wait below.
        CydeRa.Profiler.Start("FullLifeCycle", "Цикл жизни приложения");
        CydeRa.Profiler.Start("Components Loading", "Полный этап загрузки замка");
        CydeRa.Profiler.Start("Graphics settings", "Загрузка и применение настроек графики");

        _screenBlocker.ChangeLoadingStatus(TextResources.LoadingStatus_LoadConfigs);

        // Any exception from the graphics and audio setup is logged and loading continues.
        try
        {
            _graphicCheckFailed = !PerformanceController.CheckGraphicsCaps();
            // Ending here leaves the loading screen up while OnGUI draws the failure notice.
            if (_graphicCheckFailed) yield break;

            PerformanceController.LoadSettings();
            PerformanceController.ApplySettings();

            int dspBufferSize, dspBufferNum;
            AudioSettings.GetDSPBufferSize(out dspBufferSize, out dspBufferNum);
            CLI.Info("DSPBuffer: size={0}, num={1}", dspBufferSize, dspBufferNum);

        }
        catch (Exception e)
        {
            CLI.Error(e.ToString());
        }
        
        // Waits one second before moving on to static data.
        yield return new WaitForSeconds(1.0f);
        CydeRa.Profiler.Stop("Graphics settings");
        _screenBlocker.ChangeLoadingStatus(TextResources.LoadingStatus_LoadStaticData);
        CydeRa.Profiler.Start("Static Data", "Загрузка StaticData");

        InitSystemComponents();
        // Yields until the next fixed update step before the config loader is chosen.
        yield return new WaitForFixedUpdate();

        string root = Application.dataPath;

        IConfigLoader configLoader = null;
        // In the editor dataPath is the Assets folder, so three parents up gives the project root.
        // For example C:/Proj/Client/Unity/Assets becomes C:/Proj/Resources/.
        if (Application.isEditor)
        {
            // ugly hack to get real project root
            DirectoryInfo directoryInfo = new DirectoryInfo(root);
            root = directoryInfo.Parent.Parent.Parent.FullName;
            root = root.Replace('\\', '/');
            root = root + @"/Resources/";
            configLoader = new StandaloneConfigLoader(root);
            CLI.Debug("ConfigLoader inited with prefix {0}", root);
        }
        else
        {
            // Shipping builds always use the web loader. Other builds prefer the standalone
            // Resources folder and fall back to the web loader when no static data file is there.
            if (AssemblyInfoAccessor.Configuration == "shipping")
            {
                configLoader = new WebConfigLoader(ImportResourcesPrefix);
            }
            else
            {
                root = root.Replace('\\', '/');
                root = root + @"/Resources/";
                configLoader = new StandaloneConfigLoader(root);
                if (!StaticDataCache.IsStaticDataFileExist(configLoader))
                {
                    configLoader = new WebConfigLoader(ImportResourcesPrefix);
                }
                else
                {
                    CLI.Debug("ConfigLoader inited with prefix {0}", root);
                }
            }
        }

        // Stored globally before LoadData, which is given this same loader.
        Accessor.ConfigLoaderImplementation = configLoader;

        CLI.Debug("Editor exported data loading...");
        StaticDataCache.LoadData(Accessor.ConfigLoaderImplementation);
        CLI.Debug("Editor exported data loading...Ok");
        CydeRa.Profiler.Stop("Static Data");

        CLI.Debug("Loading local StaticData overrides...");
        List<KeyValuePair<string, string>> overrides;

        // The Common scope file is tried first; the User scope file is read only if the Common
        // read fails.
        if (!CLI.TryReadStaticDataOverrides(Config.SdoFile, CydeRa.Scope.Common, out overrides))
        {
            CLI.TryReadStaticDataOverrides(Config.SdoFile, CydeRa.Scope.User, out overrides);
        }

        // ApplyOverrides is skipped when the overrides file has no entries.
        if (overrides.Count > 0)
        {
            StaticDataCache.ApplyOverrides(overrides);
        }

        CLI.Debug("Loading local StaticData overrides...Ok");

        // If the component is missing, Start ends with the loading screen still shown.
        var applicationControllerBehaviour = Accessor.SystemObjects.GetComponent<ApplicationControllerBehaviour>();
		if (applicationControllerBehaviour == null)
		{
			CLI.Error("ApplicationControllerBehaviour component not found. Please check that script attached to SystemObject prefab.");
			yield break;
		}
		
		// The daemon is attached only after Init and started only after it is attached.
		applicationControllerBehaviour.Init();
        applicationControllerBehaviour.SetCastleDataDaemonBehaviour(_castleDataDaemonController);
        _castleDataDaemonController.Start();
        CydeRa.Profiler.Start("Entrance Dialog", "Сеанс выбора стороны");
        // All handlers are subscribed before Initialize, so no early event is missed.
        _windowsManager = new EntranceWindowsManager(_screenBlocker);
        _windowsManager.UserAuthorized += OnUserAuthorized;
        _windowsManager.EntranceCompleted += OnEntranceComplete;
        _windowsManager.ModelDataLoadingStarted += () => _screenBlocker.ChangeLoadingStatus(TextResources.LoadingStatus_LoadingModelData);
        _windowsManager.QueueForLoginScreenReady += OnQueueForLoginScreenReady;
        _windowsManager.SelectFractionScreenReady += OnSelectFractionScreenReady;
        _windowsManager.Initialize();
    }

    /// <summary>
    /// Unsubscribes itself so only the first queue screen creates the handler. Redirect stays off
    /// during the entrance stage.
    /// </summary>
    private void OnQueueForLoginScreenReady(IQueueForLoginDispatcher screen)
    {
        _windowsManager.QueueForLoginScreenReady -= OnQueueForLoginScreenReady;
        _errorHandler = new ServerErrorHandler(Accessor.ActionManager, screen);
        _errorHandler.UseRedirect = false;
    }

    /// <summary>
    /// If the queue screen already created the handler, it is pointed at the fraction screen
    /// instead of being replaced.
    /// </summary>
    private void OnSelectFractionScreenReady(ISelectFractionDispatcher screen)
    {
        _windowsManager.SelectFractionScreenReady -= OnSelectFractionScreenReady;
        if (_errorHandler == null)
        {
            _errorHandler = new ServerErrorHandler(Accessor.ActionManager, screen);
        }
        else
        {
            _errorHandler.ReplaceLoadingHandler(screen);
        }
    }

    /// <summary>
    /// Builds the game screen dispatcher only when Config.LoadUI is set; otherwise _dispatcher
    /// stays null.
    /// </summary>
    private void OnUserAuthorized()
    {
        if (Config.LoadUI)
        {
            CydeRa.Profiler.Start("GameScreen Swf", "Флешка главная");
            _dispatcher = UIControllersHolder.CreateDispatcher();
            CydeRa.Profiler.Stop("GameScreen Swf");
        }
    }

    /// <summary>
    /// Turns redirect on before the scene load, so errors from then on follow the redirect path
    /// checked later in InitializeSystemComponents.
    /// </summary>
    private void OnEntranceComplete(EntranceWindowsManager sender, Lobby.Model.IUserInfo userInfo)
    {
        CydeRa.Profiler.Stop("Entrance Dialog");
        _screenBlocker.ChangeLoadingStatus(TextResources.LoadingStatus_LoadingScene);
        _errorHandler.UseRedirect = true;
        StartCoroutine(LoadScene(userInfo));
    }

    /// <summary>
    /// Frees memory before loading. A castle scene is loaded only when the login scene is current;
    /// otherwise OnSceneLoaded runs at once with the literal name "void", which it ignores.
    /// </summary>
    private IEnumerator LoadScene(Lobby.Model.IUserInfo userInfo)
    {
        CydeRa.Profiler.Start("Clear Memory Before Load Scene", "Очистка памяти перед загрузкой сцены");
        yield return ClearMemory();
        CydeRa.Profiler.Stop("Clear Memory Before Load Scene");

        CydeRa.Profiler.Start("Load Scene", "Загрузка сцены");
        
        if (Application.loadedLevelName == "LoginScene")
        {
            // cut login scene camera
            Destroy(Camera.mainCamera.gameObject);
            // Subscribed before LoadScene so the loaded event cannot be missed.
            Accessor.ScenesManager.SceneLoadedEvent += OnSceneLoaded;

            // FranceEnts maps to CastleA and EnglandPicts to CastleB. Any other fraction raises a
            // data assert and keeps the CastleA default.
            string sceneName = "CastleA";
            if (userInfo.Fraction == PlayerFraction.FranceEnts) sceneName = "CastleA";
            else if (userInfo.Fraction == PlayerFraction.EnglandPicts) sceneName = "CastleB";
            else CLI.DataAssert("Can't load scene for fraction '{0}'", userInfo.Fraction);

            Accessor.ScenesManager.LoadScene(sceneName);
        }
        else
        {
            OnSceneLoaded("void");
        }
    }

    /// <summary>
    /// The scene name is ignored. This closes the "Load Scene" profiler section opened in
    /// LoadScene.
    /// </summary>
    void OnSceneLoaded(string sceneName)
    {
        CydeRa.Profiler.Stop("Load Scene");
        _screenBlocker.ChangeLoadingStatus(TextResources.LoadingStatus_LoadingMainUI);
        StartCoroutine(UpdateInitializationSystemComponents());
    }

    private IEnumerator UpdateInitializationSystemComponents()
    {
        // The tiny wait defers the rest to a later frame.
        yield return new WaitForSeconds(0.000001f);
        CydeRa.Profiler.Start("Initialization System Components", "Инициализация контроллеров, UI, чата, KeepAlive и инициализирующие реквесты");
        // Components are built before the keepalive request is sent.
        InitializeSystemComponents();
        SendInitingRequests();
        var chatUpdater = new ChatUpdater(Accessor.ActionManager.NetChatClient);
    }

    /// <summary>
    /// Init all the system components and controllers.
    /// </summary>
    private void InitializeSystemComponents()
    {
        // On a critical error the method returns early, so OnComponentsInitialized never starts
        // and the loading screen stays up.
        if (_errorHandler.CriticalErrorReceivedInRedirect)
        {
            CLI.Error("Critical error was received while loading. Stopping loading process.");
            return;
        }

        CLI.Debug("Creating system Components...");
        CydeRa.Profiler.Start("Creating system Components");

        // Must be created before ComponentsAccessor, which is handed this instance.
        Accessor.SceneEvents = new Lobby.ComponentsManagement.SceneEvents();

        ModelData.ModelData modelData = Accessor.ActionManager.ModelData;
        Lobby.Model.Auth.UserInfo userInfo = Accessor.ActionManager.UserInfo;

        ILogicValidator logicValidator = Accessor.ActionManager.LogicValidator;
        // Shared by both billing paths, the DLC controller and the components accessor.
        Influence2Logic influence2Logic = new Influence2Logic(logicValidator);

        SteamBilling steamBilling = new SteamBilling(this._steamController.SteamInterface, influence2Logic, modelData);
        SteamDLCController steamDLCController = new SteamDLCController(this._steamController.SteamInterface, influence2Logic);

        Garreza.GarrezaBilling garrezaBilling = new Garreza.GarrezaBilling(influence2Logic, modelData);
		
        QuestData questData = new QuestData(Accessor.ActionManager, modelData, userInfo);
		// Joins the quests of every quest line, in order, into one list for QuestsHandler.
		List<Quest> questsList = new List<Quest>();
		foreach (QuestLine questLine in StaticDataCache.SocialRoot.Quests)
		{
			questsList.AddRange(questLine.quests);
		}
        QuestsHandler questsHandler = new QuestsHandler(questData, questsList, StaticDataCache.SocialRoot.LevelToFameTable.Levels);
        Accessor.ActionManager.AssignQuestHandler(questsHandler);
        
        // Receives _dispatcher, which may be null when UI loading is off.
        ComponentsAccessor components = new ComponentsAccessor(modelData, 
          Accessor.ActionManager.PartyData, 
          Accessor.ActionManager.TamburData,
          Accessor.ActionManager.FriendsData,
          influence2Logic, 
          Accessor.SceneEvents, 
          Accessor.ActionManager.UserInfo, 
          logicValidator, 
          Accessor.ActionManager.MatchMaking, 
          Accessor.ActionManager.NetChatClient,
          Accessor.ActionManager.ConfigData,
          Accessor.ActionManager.GuildData,
          _dispatcher,
          steamBilling, 
          steamDLCController, 
          garrezaBilling);
        Accessor.ComponentsAccessor = components;
        CLI.Debug("Creating system objects...OK");
        
        // Chat history is enabled only when both the complaint settings and a chat client exist.
        ComplaintsSettings complaintsSettings = components.ConfigData.ComplaintsSettings;
        if (complaintsSettings != null && components.ChatClient != null)
          components.ChatClient.EnableMessagesHistory(complaintsSettings.CHAT_MSG_HISTORY_SIZE,
                                                      complaintsSettings.CHAT_MSG_HISTORY_TIME);

        CLI.Debug("Creating system ControllersHolder...");
        // Built before UIControllersHolder, which takes its IgnoreListStorage.
        ControllersHolder controllersHolder = new ControllersHolder(components, _castleDataDaemonController);
        Accessor.ControllersHolder = controllersHolder;
        CLI.Debug("Creating system ControllersHolder...OK");
        CydeRa.Profiler.Stop("Creating system Components");

        CydeRa.Profiler.Start("UI Initialization", "Инициализация UI");

        CydeRa.Profiler.Start("Initializing IUscriptProvider");
        CLI.Debug("Initializing IUscriptProvider...");
        // A missing uScriptBase is reported and replaced by a new tagged object, so the lookups
        // below always have a base.
        GameObject uScriptBase = GameObject.FindGameObjectWithTag("uScriptBase");
        if (uScriptBase == null)
        {
            CLI.DataAssert("uScriptBase not found on stage.");
            uScriptBase = new GameObject("uScriptBase");
            uScriptBase.tag = "uScriptBase";
        }

        // Tries the base object first, then any object on the stage, and finally adds a new
        // component to the base.
        uScript_ScriptProviderEvents scriptProvider = uScriptBase.GetComponent<uScript_ScriptProviderEvents>();
        if (scriptProvider == null)
        {
            CLI.DataAssert("uScript_ScriptProviderEvents component not found on uScript base GameObject.");
            scriptProvider = FindObjectOfType(typeof(uScript_ScriptProviderEvents)) as uScript_ScriptProviderEvents;
            if (scriptProvider == null)
            {
                CLI.DataAssert("uScript_ScriptProviderEvents component not found on any object on stage.");
                scriptProvider = uScriptBase.AddComponent<uScript_ScriptProviderEvents>();
            }
        }
        if (_dispatcher != null)
        {
            _dispatcher.AssignScriptProvider(scriptProvider);
        }
        CLI.Debug("IUscriptProvider initialized");
        CydeRa.Profiler.Stop("Initializing IUscriptProvider");

        CLI.Debug("Creating system UIControllersHolder...");
        Accessor.UIControllersHolder = new UIControllersHolder(components, _dispatcher,
          questsHandler, Accessor.ActionManager.MatchmakingSettings, controllersHolder.IgnoreListStorage,
          StaticDataCache.SocialRoot, StaticDataCache.Get<AILogicParameters>());
        CydeRa.Profiler.Stop("UI Initialization");
        CLI.Debug("Creating system UIControllersHolder...OK");

        CydeRa.Profiler.Start("PostInitializeControllers");

        CLI.Debug("Creating system PostInitializeControllers...");
        // Runs only after both holders exist, because it is the last controller setup step.
        Accessor.ControllersHolder.PostInitializeControllers();
        CLI.Debug("Creating system PostInitializeControllers...OK");

        // Entrance windows are unloaded and errors go to the game dispatcher from here on. Outside
        // shipping builds, fatal errors may be ignored per config.
        _windowsManager.Unload();
        _errorHandler.RedirectErrors(_dispatcher);
        if (!ModelData.Utils.AssemblyUtils.IsShippingAssembly)
        {
            _errorHandler.IgnoreFatalErrors = Config.IgnoreFatalErrors;
        }

        CydeRa.Profiler.Stop("PostInitializeControllers");

        CLI.Debug("Creating system objects...Ok");

        StartCoroutine(OnComponentsInitialized());
    }

    /// <summary>
    /// Sends the initing requests.
    /// </summary>
    private void SendInitingRequests()
    {
        // Sends the native window-active flag, the Flash device-active flag and 0.
        Accessor.ActionManager.KeepaliveRequest(NativeCode.IsWindowActiveNative(), Flash.UniFlashPlayer.IsDeviceActive, 0);
    }

    private void ActivateGameCameraAndSound()
    {
        // Needs an object tagged MainCamera that carries a CameraModeSwitcher.
        CameraModeSwitcher cameraModeSwitcher = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<CameraModeSwitcher>();
        if (!cameraModeSwitcher.gameObject.GetComponent<Camera>().enabled)
        {
            cameraModeSwitcher.gameObject.GetComponent<Camera>().enabled = true;
        }
        cameraModeSwitcher.enabled = true;
        // Enables the camera and its switcher, connects input, then starts the main music.
        cameraModeSwitcher.ConnectWithInput();

        Accessor.ControllersHolder.SoundController.StartMainMusicFlow();
    }

    /// <summary>
    /// Calls when all world and system components are created, and GameScreenUI view should be shown
    /// </summary>
    IEnumerator OnComponentsInitialized()
    {
        // The main camera is off while memory is cleared and BuildView is created;
        // ActivateGameCameraAndSound turns it back on.
        Camera.mainCamera.gameObject.camera.enabled = false;

        _screenBlocker.HideLoadingScreen();

        CydeRa.Profiler.Stop("Initialization System Components");
        CydeRa.Profiler.Start("Memory Clear", "Очистка памяти через GC.Collect() и Resources.UnloadUnusedAssets()");

        yield return new WaitForEndOfFrame();
        yield return ClearMemory();

        CydeRa.Profiler.Stop("Memory Clear");

        CLI.Debug("--Start initializing BuildView...");

        Accessor.BuildView = BuildView.CreateView();

        CLI.Debug("--BuildView initialized");

        CydeRa.Profiler.Start("Init camera settings");

        Sound.PlayAmbientMapSounds();
        // Flight music starts before either branch; the cutscene callback stops it.
        IAudioSourceController flightMusic = Sound.PlayMusic("CameraFlight");

        // The flyby runs only with a dispatcher and either an activation session or a pending
        // flyby. Controls stay disabled until the cutscene callback re-enables them.
        if (_dispatcher != null && (Accessor.ActionManager.IsAccountActivationSession || Accessor.ActionManager.NeedCameraFlyby))
        {
            Accessor.UIControllersHolder.BuildedConstructionsUIController.TryToSetControlsActive(false);
            GameObject.FindGameObjectWithTag("MainCamera").GetComponent<CameraModeSwitcher>().JumpToTarget = false;
            string scriptName = StaticDataCache.SocialRoot.SceneObservationCameraFlyCutScene.CutsceneScriptName;

            _dispatcher.Play(scriptName, false, () =>
            {
                flightMusic.Stop();
                ActivateGameCameraAndSound();
                Accessor.UIControllersHolder.BuildedConstructionsUIController.TryToSetControlsActive(true);
                _dispatcher.OnScreenStarted();
                Accessor.OnSceneLoaded();
            });

            // Called right after the cutscene starts, without waiting for its callback.
            Accessor.ActionManager.UpdateCameraFlyby();
        }
		else
		{
			// With no flyby, the camera, sound and UI start at once.
			ActivateGameCameraAndSound();
			if (_dispatcher != null) _dispatcher.ShowUI(true);
			if (_dispatcher != null) _dispatcher.OnScreenStarted();
            Accessor.OnSceneLoaded();
		}
        
        CydeRa.Profiler.Stop("Init camera settings");
        CydeRa.Profiler.Stop("Components Loading");

        CLI.Debug("All components loaded. Loader goes into the sunset.");
        // Removes only this component; its GameObject stays, and Unity stops coroutines running on
        // it.
        Destroy(this);
    }

    /// <summary>
    /// Clears the memory.
    /// </summary>
    IEnumerator ClearMemory()
    {
        // Unused assets are unloaded before GC.Collect runs.
        AsyncOperation unloadTasc = Resources.UnloadUnusedAssets();
        yield return unloadTasc;
        GC.Collect();
    }

    /// <summary>
    /// Called on GUI.
    /// </summary>
    void OnGUI()
    {
        // Draws a blue quad over the whole viewport in 0..1 orthographic coordinates, then a
        // centred 440x60 box. At 1920x1080 the box starts at x=740, y=510.
        if (_graphicCheckFailed)
        {
            var viewportWidth = Screen.width;
            var viewportHeight = Screen.height;

            GL.PushMatrix();
            GL.LoadOrtho();
            Flash.UniFlashPlayer.FlashDebug.DrawMaterial.SetPass(0);
            GL.Begin(GL.QUADS);
            GL.Color(Color.blue);
            GL.Vertex(new Vector3(0, 0));
            GL.Vertex(new Vector3(1, 0));
            GL.Vertex(new Vector3(1, 1));
            GL.Vertex(new Vector3(0, 1));
            GL.End();
            GL.PopMatrix();

            GUI.Box(new Rect(viewportWidth / 2 - 220, viewportHeight / 2 - 30, 440, 60), TextResources.GraphicsCheckFailed);
        }
    }

    private void RegisterCrashDumper()
    {
        // Only the Windows player registers the crash handler; a failed registration is logged.
        if (Application.platform != RuntimePlatform.WindowsPlayer) return;
        
        try
        {
            NativeCode.RegisterHandler(AssemblyInfoAccessor.FullVersion, GetStack);
            CLI.Debug("Crash Report Attached");
        }
        catch (Exception e)
        {
            CLI.Error(e.ToString());
        }
    }

    /// <summary>
    /// StackTrace(1) skips GetStack's own frame. Removing "at " and every space turns "   at
    /// Foo.Bar ()" into "Foo.Bar()".
    /// </summary>
    private static string GetStack()
    {
        StackTrace stackTrace = new StackTrace(1);
        
        string str = stackTrace.ToString();
        str = str.Replace("at ", string.Empty);
        str = str.Replace(" ", string.Empty);
        return str;
    }
}
