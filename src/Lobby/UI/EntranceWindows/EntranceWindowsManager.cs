/*
 * Runs the lobby entry sequence, from credentials to loaded player data. Initialize picks
 * credentials from the command line or config and calls ProcessLogin. ProcessLogin creates the
 * ActionManager and either passes through the login queue or goes straight to StartLogin, which
 * loads the select-fraction screen, attaches reply handlers and sends the login request. The reply
 * either delivers model data, ending in OnModelDataLoaded, or requires account activation, which
 * opens fraction and nickname selection. OnAccountActivationRequest, a nickname check,
 * OnNicknameAccepted and OnPlayGame then send the activation request, whose reply also ends in
 * OnModelDataLoaded.
 */
using System;
using System.Collections.Generic;
using ChatClient;
using CastleTypes;
using Flash;
using FlashView.Dispatchers;
using FlashView.Utils;
using Lobby.Configs;
using Lobby.GameServer;
using Lobby.Model;
using Lobby.Model.Enums;
using Lobby.Tools;
using ModelData.Network;
using CydeRa;
using UILocalization;
using Unity.Components.SoundsManager;
using Unity.Components.SoundsManager.Chains;
using UnityEngine;
using ViewModel;
using ViewModel.Entities;
using Profiler = CydeRa.Profiler;

namespace Lobby.UI.EntranceWindows
{
    internal class EntranceWindowsManager
    {
        /// <summary>
        /// Raised once, when the action manager reports that the auth request was sent; see
        /// OnUserAuthorized.
        /// </summary>
        public event Action UserAuthorized;
        public event Action<EntranceWindowsManager, IUserInfo> EntranceCompleted;
        public event Action<ISelectFractionDispatcher> SelectFractionScreenReady;
        public event Action<IQueueForLoginDispatcher> QueueForLoginScreenReady;
        public event Action ModelDataLoadingStarted;

        private readonly ILoadingScreen _loadingScreen;
        private ActionManager _actionManager;
        /// <summary>
        /// Chosen in OnAccountActivationRequest and sent later by OnPlayGame, which runs in a
        /// different callback.
        /// </summary>
        private CastleTypes.PlayerFraction _selectedFraction;
        /// <summary>
        /// Sound chains started when activation is required and destroyed once model data loads.
        /// </summary>
        private SoundsChain _selectFactionSound = null;
        private SoundsChain _selectFactionAmbient = null;
        /// <summary>
        /// Stays null when Config.LoadUI is off, which is why most uses are null-checked.
        /// </summary>
        private ISelectFractionDispatcher _loginScreen;
        private LoginQueueManager _loginQueueManager;
        /// <summary>
        /// True while a nickname check or change request awaits its reply;
        /// OnAccountActivationRequest ignores new requests during that time.
        /// </summary>
        private bool _isWaitingForResponse;

        public EntranceWindowsManager(ILoadingScreen loadingScreen)
        {
            _loadingScreen = loadingScreen;
        }

        public void Initialize()
        {
            string snId = CommandLineUtilities.FindSnId();
            string snUserId = CommandLineUtilities.FindSnUserid();
            string snToken = CommandLineUtilities.FindSnToken();
            string snToken2 = CommandLineUtilities.FindSnToken2();
            string serverName = CommandLineUtilities.FindServer();
            string snSecret = CommandLineUtilities.FindSecret();

            bool isLauncherLoad = CommandLineUtilities.IsLauncherLoad();

            bool needQueueLogin = CommandLineUtilities.NeedQueueLogin();

            if (!isLauncherLoad)
            {

                // Unless guest autologin is on, the configured credentials replace the
                // command-line ones and the start is treated as a launcher load.
                if (!Config.GuestAutologin)
                {
                    snId = Config.SnId;
                    snUserId = Config.SnUid;
                    snToken = Config.SnToken;
                    isLauncherLoad = true;
                }

                // Outside a launcher load, the queue setting always comes from config, and the
                // queue server replaces the command-line server only when the queue is used.
                needQueueLogin = Config.UseLoginQueue;
                if (needQueueLogin)
                {
                    serverName = Config.QueueServer;
                }
            }

            // Debug builds derive a missing secret from the token.
            if (CLI.IsDebugVersion() && !string.IsNullOrEmpty(snToken) && string.IsNullOrEmpty(snSecret))
                snSecret = RequestProcessor.CalculateSecret(snToken);

            // Offline mode counts only in debug builds. In release builds a launcher load always
            // takes the social-network path, and the offline flag passed down is false. Tokens are
            // URL-unescaped, with null treated as an empty string. Otherwise a local login is
            // made, as a guest when Config.GuestAutologin is set.
            if (isLauncherLoad && (!Config.OfflineMode || !CLI.IsDebugVersion()))
                ProcessLogin(AuthorizationType.Snetwork, snUserId,
                    Uri.UnescapeDataString(snToken ?? string.Empty),
                    Uri.UnescapeDataString(snToken2 ?? string.Empty), snId, false,
                    Config.OfflineMode && CLI.IsDebugVersion(), serverName, snSecret, needQueueLogin);
            else
                ProcessLogin(AuthorizationType.Local, null, null, null, string.Empty, Config.GuestAutologin,
                    Config.OfflineMode && CLI.IsDebugVersion(), serverName, null, needQueueLogin);
        }

        public void Unload()
        {
            if (_loginScreen != null)
            {
                UniFlashPlayer.UnloadSwf(_loginScreen as SelectFractionDispatcher);
                _loginScreen = null;
            }
        }

        /// <summary>
        /// Called by the screen once the player confirms the name; the wait flag stays set until
        /// OnNicknameChanged runs.
        /// </summary>
        void OnNicknameAccepted(string nickname)
        {
            _isWaitingForResponse = true;
            _actionManager.ChangeNicknameRequest(nickname, OnNicknameChanged);
        }

        /// <summary>
        /// A null error and error code 100 both continue to OnPlayGame; any other code sends the
        /// screen back to fraction selection.
        /// </summary>
        void OnNicknameChanged(OnErrorReceivedArgs errorArgs)
        {
            _isWaitingForResponse = false;
            if (errorArgs == null)
                OnPlayGame();
            else
            {
                switch (errorArgs.ErrorCode)
                {
                    case 100:
                        OnPlayGame();
                        break;
                    default:
                        _loginScreen.SwitchToSelectFraction();
                        break;
                }
            }

        }

        /// <summary>
        /// Mirrors OnNicknameChanged: no error or code 100 moves to name confirmation, and any
        /// other code goes back to fraction selection.
        /// </summary>
        void OnNicknameChecked(OnErrorReceivedArgs errorArgs)
        {
            _isWaitingForResponse = false;
            if (errorArgs == null)
            {
                if (_loginScreen != null)
                    _loginScreen.SwitchToNameConfirmation();
            }
            else
            {
                switch (errorArgs.ErrorCode)
                {
                    case 100:
                        _loginScreen.SwitchToNameConfirmation();
                        break;
                    default:
                        _loginScreen.SwitchToSelectFraction();
                        break;
                }

            }
        }

        /// <summary>
        /// The check is skipped only when the account already has a non-empty nickname and the
        /// entered one equals it exactly. string.Equals is ordinal and case-sensitive, so a stored
        /// Bob and an entered bob still need a check.
        /// </summary>
        bool IsNicknameCheckRequired(string nickname)
        {
            if (!string.IsNullOrEmpty(_actionManager.UserInfo.Nickname) && string.Equals(nickname, _actionManager.UserInfo.Nickname))
                return false;
            return true;
        }

        void OnAccountActivationRequest(FractionType fraction, string nickName)
        {
            // Drops requests that arrive while a nickname reply is pending.
            if (_isWaitingForResponse)
                return;

            if (_loginScreen != null)
                _loginScreen.SwitchToLoading();

            // Maps the screen's fraction to the server enum; a value outside these three cases
            // leaves _selectedFraction as it was.
            switch (fraction)
            {
                case FractionType.Neutral:
                    _selectedFraction = CastleTypes.PlayerFraction.ANARCHY;
                    break;
                case FractionType.Alliance:
                    _selectedFraction = CastleTypes.PlayerFraction.FREE;
                    break;
                case FractionType.Federation:
                    _selectedFraction = CastleTypes.PlayerFraction.TECHNOCRAT;
                    break;
            }

            // Offline, the model data is created locally with the entered name, and no nickname
            // check or activation request is made.
            if (_actionManager.OfflineMode)
            {
                _actionManager.CreateNewModelData(_selectedFraction, nickName, Config.OfflineFriendsImageRoot,
                    Config.OfflineFriendsCount, Config.OfflineNoFame);
                return;
            }

            // An unchanged existing nickname goes straight to confirmation; otherwise the server
            // checks it and OnNicknameChecked decides the next screen.
            if (!IsNicknameCheckRequired(nickName))
            {
                if (_loginScreen != null)
                    _loginScreen.SwitchToNameConfirmation();
            }
            else
            {
                _isWaitingForResponse = true;
                _actionManager.CheckNicknameRequest(nickName, OnNicknameChecked);
            }

        }

        /// <summary>
        /// Reached after the nickname is accepted or changed. Offline, it builds model data locally
        /// with the fixed nickname ???. Online, it raises ModelDataLoadingStarted and asks the
        /// server to activate the account with _selectedFraction; the result comes back through
        /// OnModelDataLoaded.
        /// </summary>
        void OnPlayGame()
        {
            if (_loginScreen != null)
                _loginScreen.SwitchToDefaultState();

            _loadingScreen.ShowLoadingScreen();

            if (_actionManager.OfflineMode)
            {
                _actionManager.CreateNewModelData(_selectedFraction, "???", Config.OfflineFriendsImageRoot,
                    Config.OfflineFriendsCount, Config.OfflineNoFame);
            }
            else
            {
                if (ModelDataLoadingStarted != null)
                    ModelDataLoadingStarted();

                Profiler.Start("ActivateAccountRequest", "Запрос на активацию аккаунта. В ответ присылается MD.");
                _actionManager.ActivateAccountRequest(_selectedFraction);
            }
        }

        /// <summary>
        /// Builds the ActionManager that every later step uses and publishes it through Accessor
        /// before any login request starts.
        /// </summary>
        void ProcessLogin(AuthorizationType authType, string login, string token, string token2, string snId, bool guestMode,
                 bool offlineMode, string serverName, string secret,
            bool needQueueLogin)
        {
            CLI.Debug("ProcessLogin started. needQueueLogin={0}",needQueueLogin);

            if (offlineMode)
                CLI.Debug("Offline mode");
            else
                CLI.Info("Game server host: {0}",Config.GameServerHost);

            string clientVersion = null;
            bool useStaticVersion = false;
            // In the Unity editors or with test login, a static version is used and clientVersion
            // stays null; otherwise clientVersion is the assembly version, for example 1.4.210.3.
            if (UnityEngine.Application.platform == RuntimePlatform.WindowsEditor || UnityEngine.Application.platform == RuntimePlatform.OSXEditor ||
                                Config.UseTestLogin)
            {
                useStaticVersion = true;
            }
            else
            {
                clientVersion = string.Format("{0}.{1}.{2}.{3}", AssemblyInfoAccessor.Major,
                    AssemblyInfoAccessor.Minor, AssemblyInfoAccessor.Build, AssemblyInfoAccessor.Revision);
            }




            // Guest mode overrides whatever authorization type the caller passed.
            if (guestMode)
                authType = AuthorizationType.Guest;

            var loginInfo = new LoginInfo(authType, login, token, token2, secret);

            RequestProcessor requestProcessor = null;
            // Offline there is no RequestProcessor, so ActionManager receives null.
            if (!offlineMode)
            {

                var socket = Lobby.Tools.Utils.GetHTTPComponent();
                requestProcessor = new RequestProcessor(socket, Config.GameServerHost, -1L, CachedConfig.LoginKey, loginInfo.Secret);
            }

            _actionManager = new ActionManager(loginInfo, requestProcessor, Accessor.ConfigLoaderImplementation, useStaticVersion, clientVersion, guestMode,
                offlineMode, Config.PrettyJson, Config.GuestGender, EnvironmentUtils.ResourcesFolder, snId, serverName, TextResources.UserLocale);

            Accessor.ActionManager = _actionManager;
            // The lobby console commands act through this manager, so they join the console now.
            if (Config.ShowConsole && CLI.IsDebugVersion())
                CLI.CommandsManager.CollectMethods(new LobbyConsoleCommands(_actionManager));

            _actionManager.UpdateSecretAfterQueue = Config.UpdateSecretAfterQueue;

            // Either route ends in StartLogin; the queue route reaches it only through
            // OnQueueEnded.
            if (!needQueueLogin)
                StartLogin();
            else
                StartQueueLogin();
        }


        /// <summary>
        /// Listeners get the queue screen before OnQueueEnded is attached and before polling
        /// starts.
        /// </summary>
        private void StartQueueLogin()
        {
            _loginQueueManager = new LoginQueueManager(_loadingScreen, _actionManager);
            CLI.Debug("LoginQueueManager ready");

            if (QueueForLoginScreenReady != null)
                QueueForLoginScreenReady(_loginQueueManager.Screen);

            _loginQueueManager.OnQueueEnded += OnQueueEnded;

            _loginQueueManager.StartQueuePolling();
        }

        /// <summary>
        /// The queue screen is unloaded before StartLogin loads the select-fraction screen.
        /// </summary>
        private void OnQueueEnded()
        {
            _loginQueueManager.UnloadQueueScreen();
            StartLogin();
        }

        /// <summary>
        /// With Config.LoadUI off, no screen is loaded and SelectFractionScreenReady is raised with
        /// null.
        /// </summary>
        private void StartLogin()
        {
            if (Config.LoadUI)
            {
                Profiler.Start("SelectFraction Swf", "Флешка выбор фракции/логина");
                UniFlashPlayer.Init();
                _loginScreen = UniFlashPlayer.PushSwf<SelectFractionDispatcher>("FlashUI/selectFraction");
                Profiler.Stop("SelectFraction Swf");
                _loginScreen.AccountActivationRequest += OnAccountActivationRequest;
                _loginScreen.OnNicknameAccepted += OnNicknameAccepted;

                _loginScreen.SwitchToDefaultState();
            }

            _loadingScreen.ChangeLoadingStatus(TextResources.LoadingStatus_AuthorizationOnServer);
            CLI.Debug("SelectFractionScreenReady");
            if (SelectFractionScreenReady != null)
                SelectFractionScreenReady(_loginScreen);
            // Reply handlers are attached before LoginRequest is sent, so a reply to it finds them
            // in place.
            _actionManager.OnNicknameCheckerReceivedEvent += OnNicknameCheckerReceived;
            _actionManager.OnRequireActivateAccountEvent += OnRequireActivateAccount;
            _actionManager.OnModelDataLoadedEvent += OnModelDataLoaded;
            _actionManager.OnAuthRequestSend += OnUserAuthorized;
            if (ModelDataLoadingStarted != null)
                ModelDataLoadingStarted();

            Profiler.Start("Login request");
            _actionManager.LoginRequest();

            Accessor.SystemObjects.GetComponent<ApplicationControllerBehaviour>().SetActionManager(_actionManager);
        }

        /// <summary>
        /// Unsubscribes itself after raising UserAuthorized, so the event is raised only on the
        /// first auth send.
        /// </summary>
        void OnUserAuthorized()
        {
            if (UserAuthorized != null)
                UserAuthorized();
            _actionManager.OnAuthRequestSend -= OnUserAuthorized;
        }

        void OnNicknameCheckerReceived(string[] regexList)
        {
            UserValidation.ApplyConstraints(regexList);
        }

        /// <summary>
        /// The login reply asked for activation. The login timing stops, and the ambient and theme
        /// sound chains start; both chains are kept so they can be destroyed later. The selection
        /// screen is then prepared.
        /// </summary>
        void OnRequireActivateAccount(object sender, EventArgs args)
        {
            Profiler.Stop("Login request");
            _selectFactionAmbient = Sound.PlayChain(new List<string>() { "FactionSelectionAbmientSounds" }, 3f, 0f, true, 0.5f);
            _selectFactionSound = Sound.PlayChain(new List<string>() { "MainTheme" }, 0f, 20f, true, 0f);
            // Any gender other than Female shows as Male.
            var gender = Gender.Male;
            if (_actionManager.UserInfo.Gender == PlayerGender.Female)
                gender = Gender.Female;

            var fraction = GetFaction(_actionManager.UserInfo.DefaultFraction);

            // GetFaction also returns Neutral for unknown codes, so only Alliance or Federation is
            // preselected; otherwise the screen keeps its own default.
            if (fraction != FractionType.Neutral && _loginScreen != null)
                _loginScreen.SetDefaultFraction(fraction);

            var nickName = Config.DefaultNickName;

            if (!string.IsNullOrEmpty(_actionManager.UserInfo.Nickname))
                nickName = _actionManager.UserInfo.Nickname;

            CLI.Debug("Account activation is required.");

            if (_loginScreen != null)
                _loginScreen.SwitchToSelectFraction(nickName, gender);
            // The loading screen is hidden only now, after the selection screen has been switched
            // in.
            _loadingScreen.HideLoadingScreen();
            _loadingScreen.ShowBackground();
        }

        /// <summary>
        /// Both profiler sections are stopped because this handler ends either path: direct login
        /// or account activation.
        /// </summary>
        void OnModelDataLoaded(object sender, EventArgs args)
        {
            Profiler.Stop("Login request");
            Profiler.Stop("ActivateAccountRequest");
            CLI.Debug("ModelData Loaded.");



            if (_selectFactionSound != null)
                _selectFactionSound.Destroy();

            if (_selectFactionAmbient != null)
                _selectFactionAmbient.Destroy();

            // These three handlers are detached here, while OnUserAuthorized detaches itself;
            // later model loads no longer reach this class.
            _actionManager.OnNicknameCheckerReceivedEvent -= OnNicknameCheckerReceived;
            _actionManager.OnRequireActivateAccountEvent -= OnRequireActivateAccount;
            _actionManager.OnModelDataLoadedEvent -= OnModelDataLoaded;

            // The chat client is created only now, using the NEW_CHAT_PROTOCOL value from the
            // loaded config data.
            _actionManager.AssignChat(new ChatClient.ChatClient(Lobby.Tools.Utils.GetHTTPComponent(),
                Config.GameServerHost, _actionManager.ConfigData.NEW_CHAT_PROTOCOL));

            if (EntranceCompleted != null)
                EntranceCompleted(this, _actionManager.UserInfo);

        }


        /// <summary>
        /// Maps the server's default fraction code: N to Neutral, A to Alliance, B to Federation;
        /// null or any other code also gives Neutral.
        /// </summary>
        private static FractionType GetFaction(string defaultFraction)
        {
            switch (defaultFraction)
            {
                case "N":
                    return FractionType.Neutral;
                case "A":
                    return FractionType.Alliance;
                case "B":
                    return FractionType.Federation;
            }

            return FractionType.Neutral;
        }
    }
}
