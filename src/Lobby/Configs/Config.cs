using CydeRa;
using CydeRa.Log;

namespace Lobby.Configs {
    /// <summary>
    /// The client's settings. Each private field carries its config name and scope in its attribute,
    /// and its initializer is the default; the common settings file ships as Resources/Configs/socialConfig.cfg.
    /// </summary>
    public static class Config {
        private const string _socialConfigFileName = "socialConfig.cfg";
        private const string _sessionConfigFileName = "castleSessionConfig.cfg";
        private const string _sdoFile = "staticDataOverrides.sdo";

        #region Settings
        /// <summary>
        /// Unity's binary profiler log, debug builds only.
        /// </summary>
        [ConfigAttribute("binary_profiler", Scope.Common)]
        private static bool _binaryProfiler = false;

        /// <summary>
        /// Seconds to wait for the data daemon to stop before quitting or launching a battle.
        /// </summary>
        [ConfigAttribute("castle_data_daemon_stop_timeout", Scope.Common)]
        private static float _castleDataDaemonStopTimeout = 5.0f;

        /// <summary>
        /// The camera moves on a left click; kept in the session file.
        /// </summary>
        [ConfigAttribute("casual_control_style", Scope.Session)]
        private static bool _casualControlStyle = false;

        /// <summary>
        /// The nickname offered on account activation when the account has none.
        /// </summary>
        [ConfigAttribute("default_nickname", Scope.Common)]
        private static string _defaultNickName = string.Empty;

        /// <summary>
        /// Treats the Garreza billing as active in non-shipping builds.
        /// </summary>
        [ConfigAttribute("emulate_garreza", Scope.Common)]
        private static bool _emulateGarreza = false;

        /// <summary>
        /// Counts the login queue's wait time down between server updates.
        /// </summary>
        [ConfigAttribute("emulate_queue_timer", Scope.Common)]
        private static bool _emulateQueueTimer = true;

        /// <summary>
        /// Base address of the game server; the chat and the battle servers hang under it.
        /// </summary>
        [ConfigAttribute("game_server_host", Scope.Common)]
        private static string _gameServerHost = "http://127.0.0.1:8780";

        /// <summary>
        /// Seconds a Garreza transaction may stay in processing.
        /// </summary>
        [ConfigAttribute("garreza_trans_timeout", Scope.Common)]
        private static float _garrezaTransTimeout = 30.0f;

        /// <summary>
        /// Without the launcher, logs in as a guest instead of with the sn_* settings.
        /// </summary>
        [ConfigAttribute("guest_autologin", Scope.Common)]
        private static bool _guestAutologin = false;

        /// <summary>
        /// Gender of a guest account, by name.
        /// </summary>
        [ConfigAttribute("guest_gender", Scope.Common)]
        private static string _guestGender = "Male";

        /// <summary>
        /// Image format of high-quality and full-size screenshots.
        /// </summary>
        [ConfigAttribute("hq_screenshot_ext", Scope.Common)]
        private static string _hqScreenshotExt = "png";

        /// <summary>
        /// Non-shipping builds carry on after fatal server errors.
        /// </summary>
        [ConfigAttribute("ignore_fatal_errors", Scope.Common)]
        private static bool _ignoreFatalErrors = false;

        /// <summary>
        /// Loads the Flash screens; without them the client runs the scene only.
        /// </summary>
        [ConfigAttribute("load_ui", Scope.Common)]
        private static bool _loadUI = true;

        /// <summary>
        /// The least severe level written to the logs.
        /// </summary>
        [ConfigAttribute("log_level", Scope.Common)]
        private static Level _logLevel = Level.Debug;

        /// <summary>
        /// Collects talent roll statistics for the print_talents_roll command.
        /// </summary>
        [ConfigAttribute("log_talent_roll_stats", Scope.Common)]
        private static bool _logTalentsRoll = false;

        /// <summary>
        /// Seconds the server may hold a login queue poll.
        /// </summary>
        [ConfigAttribute("login_queue_poll_timeout", Scope.Common)]
        private static int _loginQueuePollTimeOut = 30;

        /// <summary>
        /// Seconds between the login queue screen's countdown ticks.
        /// </summary>
        [ConfigAttribute("login_queue_ui_update_interval", Scope.Common)]
        private static int _loginQueueUIUpdateInterval = 1;

        /// <summary>
        /// Seconds a found match may stay invalid before matchmaking is cancelled.
        /// </summary>
        [ConfigAttribute("matchmaking_valid_check_timeout", Scope.Common)]
        private static float _matchmaikingValidCheckTimeout = 10.0f;

        /// <summary>
        /// Megabytes of memory below which the castle quits during a battle.
        /// </summary>
        [ConfigAttribute("min_memory_size", Scope.Common)]
        private static int _minMemorySize = 1024;

        /// <summary>
        /// Least full-screen height.
        /// </summary>
        [ConfigAttribute("min_screen_height", Scope.Common)]
        private static int _minScreenHeight = 720;

        /// <summary>
        /// Least full-screen width.
        /// </summary>
        [ConfigAttribute("min_screen_width", Scope.Common)]
        private static int _minScreenWidth = 1024;

        /// <summary>
        /// Least window height.
        /// </summary>
        [ConfigAttribute("min_win_screen_height", Scope.Common)]
        private static int _minWinScreenHeight = 600;

        /// <summary>
        /// Least window width.
        /// </summary>
        [ConfigAttribute("min_win_screen_width", Scope.Common)]
        private static int _minWinScreenWidth = 1024;

        /// <summary>
        /// An open window puts a layer over the screen that catches clicks behind it.
        /// </summary>
        [ConfigAttribute("non_clickable_widget", Scope.Common)]
        private static bool _nonClickableWidget = true;

        /// <summary>
        /// Pixels taken from the desktop height for a window on macOS.
        /// </summary>
        [ConfigAttribute("osx_window_height_offset", Scope.Common)]
        private static int _osxWindowHeightOffset = 50;

        /// <summary>
        /// Friends made up for new model data in offline mode.
        /// </summary>
        [ConfigAttribute("offline_friends_count", Scope.Common)]
        private static int _offlineFriendsCount = 0;

        /// <summary>
        /// Prefix of the offline friends' pictures.
        /// </summary>
        [ConfigAttribute("offline_friends_image_root", Scope.Common)]
        private static string _offlineFriendsImageRoot = string.Empty;

        /// <summary>
        /// Debug builds play without the game server on model data of their own.
        /// </summary>
        [ConfigAttribute("offline_mode", Scope.Common)]
        private static bool _offlineMode = true;

        /// <summary>
        /// New model data in offline mode starts without fame.
        /// </summary>
        [ConfigAttribute("offline_no_fame", Scope.Common)]
        private static bool _offlineNoFame = false;

        /// <summary>
        /// Seconds to wait on macOS before a battle starts.
        /// </summary>
        [ConfigAttribute("pause_before_session_osx", Scope.Common)]
        private static float _pauseBeforeSessionOSX = 0.0f;

        /// <summary>
        /// Writes the requests' JSON indented.
        /// </summary>
        [ConfigAttribute("pretty_json", Scope.Common)]
        private static bool _prettyJson = false;

        /// <summary>
        /// Level of the CydeRa profiler; 2 adds the engine object census to its snapshots.
        /// </summary>
        [ConfigAttribute("profiler_level", Scope.Common)]
        private static int _profilerLevel = 0;

        /// <summary>
        /// Id of the map offered first for PvP.
        /// </summary>
        [ConfigAttribute("pvp_map", Scope.Common)]
        private static string _pvpMap = string.Empty;

        /// <summary>
        /// Server asked for a place in the login queue when use_login_queue is on.
        /// </summary>
        [ConfigAttribute("queue_server", Scope.Common)]
        private static string _queueServer = string.Empty;

        /// <summary>
        /// Scrolls the camera when the mouse touches the screen border in full screen.
        /// </summary>
        [ConfigAttribute("screen_border_camera_scroll", Scope.Common)]
        private static bool _screenBorderCameraScroll = false;

        /// <summary>
        /// Image format of plain screenshots.
        /// </summary>
        [ConfigAttribute("screenshot_ext", Scope.Common)]
        private static string _screenshotExt = "jpg";

        /// <summary>
        /// Shows asserts and errors as message boxes along with the console.
        /// </summary>
        [ConfigAttribute("show_asserts_message_boxes", Scope.Common)]
        private static bool _showAssertsMessageBoxes = false;

        /// <summary>
        /// The debug console of debug builds.
        /// </summary>
        [ConfigAttribute("show_console", Scope.Common)]
        private static bool _showConsole = true;

        /// <summary>
        /// The show_grid hotkey draws the map grid.
        /// </summary>
        [ConfigAttribute("show_grid", Scope.Common)]
        private static bool _showGrid = true;

        /// <summary>
        /// Creates the view controllers of the main screen.
        /// </summary>
        [ConfigAttribute("show_ui", Scope.Common)]
        private static bool _showUI = true;

        /// <summary>
        /// Buildings change their look with their level.
        /// </summary>
        [ConfigAttribute("show_visual_grades", Scope.Common)]
        private static bool _showVisualGrades = true;

        /// <summary>
        /// Puts the version and the nickname over the screen.
        /// </summary>
        [ConfigAttribute("show_watermark", Scope.Common)]
        private static bool _showWatermark = false;

        /// <summary>
        /// Social network to log in with when not started by the launcher.
        /// </summary>
        [ConfigAttribute("sn_id", Scope.Common)]
        private static string _snId = string.Empty;

        /// <summary>
        /// Social network token to log in with when not started by the launcher.
        /// </summary>
        [ConfigAttribute("sn_token", Scope.Common)]
        private static string _snToken = string.Empty;

        /// <summary>
        /// Social network user id to log in with when not started by the launcher.
        /// </summary>
        [ConfigAttribute("sn_uid", Scope.Common)]
        private static string _snUid = string.Empty;

        /// <summary>
        /// Days the personal log files are kept.
        /// </summary>
        [ConfigAttribute("store_logs_days_count", Scope.Common)]
        private static int _storeLogsDaysCount = 7;

        /// <summary>
        /// The secret handed out at the end of the login queue replaces the launcher's.
        /// </summary>
        [ConfigAttribute("update_secret_after_queue", Scope.Common)]
        private static bool _updateSecretAfterQueue = true;

        /// <summary>
        /// Filters bad words in the chat; kept in the session file.
        /// </summary>
        [ConfigAttribute("use_badwords_filter", Scope.Session)]
        private static bool _useBadWordsFilter = true;

        /// <summary>
        /// Without the launcher, logs in through the login queue.
        /// </summary>
        [ConfigAttribute("use_login_queue", Scope.Common)]
        private static bool _useLoginQueue = false;

        /// <summary>
        /// Logs in with the static test version instead of the assembly's.
        /// </summary>
        [ConfigAttribute("use_test_login", Scope.Common)]
        private static bool _useTestLogin = false;

        /// <summary>
        /// Waits for the end of a frame on macOS before a battle starts.
        /// </summary>
        [ConfigAttribute("wait_for_end_of_frame_before_session_osx", Scope.Common)]
        private static bool _waitForEndOfFrameBeforeSessionOSX = false;
        #endregion

        public static string SocialConfigFileName {
            get { return _socialConfigFileName; }
        }

        public static string SessionConfigFileName {
            get { return _sessionConfigFileName; }
        }

        public static string SdoFile {
            get { return _sdoFile; }
        }

        public static bool BinaryProfiler {
            get {
                return _binaryProfiler;
            }
        }

        public static float CastleDataDaemonStopTimeout {
            get {
                return _castleDataDaemonStopTimeout;
            }
        }

        public static bool CasualControlStyle {
            get {
                return _casualControlStyle;
            }
            set {
                _casualControlStyle = value;
            }
        }

        public static string DefaultNickName {
            get {
                return _defaultNickName;
            }
        }

        public static bool EmulateGarreza {
            get {
                return _emulateGarreza;
            }
        }

        public static bool EmulateQueueTimer {
            get {
                return _emulateQueueTimer;
            }
        }

        public static string GameServerHost {
            get {
                return _gameServerHost;
            }
        }

        public static float GarrezaTransTimeout {
            get {
                return _garrezaTransTimeout;
            }
        }

        public static bool GuestAutologin {
            get {
                return _guestAutologin;
            }
        }

        public static string GuestGender {
            get {
                return _guestGender;
            }
        }

        public static string HQScreenshotExt {
            get {
                return _hqScreenshotExt;
            }
        }

        public static bool IgnoreFatalErrors {
            get {
                return _ignoreFatalErrors;
            }
        }

        public static bool LoadUI {
            get {
                return _loadUI;
            }
        }

        public static Level LogLevel {
            get {
                return _logLevel;
            }
        }

        public static bool LogTalentsRoll {
            get {
                return _logTalentsRoll;
            }
        }

        public static int LoginQueuePollTimeOut {
            get {
                return _loginQueuePollTimeOut;
            }
        }

        public static int LoginQueueUIUpdateInterval {
            get {
                return _loginQueueUIUpdateInterval;
            }
        }

        public static float MatchmaikingValidCheckTimeout {
            get {
                return _matchmaikingValidCheckTimeout;
            }
        }

        public static int MinMemorySize {
            get {
                return _minMemorySize;
            }
        }

        public static int MinScreenHeight {
            get {
                return _minScreenHeight;
            }
        }

        public static int MinScreenWidth {
            get {
                return _minScreenWidth;
            }
        }

        public static int MinWinScreenHeight {
            get {
                return _minWinScreenHeight;
            }
        }

        public static int MinWinScreenWidth {
            get {
                return _minWinScreenWidth;
            }
        }

        public static bool NonClickableWidget {
            get {
                return _nonClickableWidget;
            }
        }

        public static int OSXWindowHeightOffset {
            get {
                return _osxWindowHeightOffset;
            }
        }

        public static int OfflineFriendsCount {
            get {
                return _offlineFriendsCount;
            }
        }

        public static string OfflineFriendsImageRoot {
            get {
                return _offlineFriendsImageRoot;
            }
        }

        public static bool OfflineMode {
            get {
                return _offlineMode;
            }
        }

        public static bool OfflineNoFame {
            get {
                return _offlineNoFame;
            }
        }

        public static float PauseBeforeSessionOSX {
            get {
                return _pauseBeforeSessionOSX;
            }
        }

        public static bool PrettyJson {
            get {
                return _prettyJson;
            }
        }

        public static int ProfilerLevel {
            get {
                return _profilerLevel;
            }
        }

        public static string PvpMap {
            get {
                return _pvpMap;
            }
        }

        public static string QueueServer {
            get {
                return _queueServer;
            }
        }

        public static bool ScreenBorderCameraScroll {
            get {
                return _screenBorderCameraScroll;
            }
        }

        public static string ScreenshotExt {
            get {
                return _screenshotExt;
            }
        }

        public static bool ShowAssertsMessageBoxes {
            get {
                return _showAssertsMessageBoxes;
            }
        }

        public static bool ShowConsole {
            get {
                return _showConsole;
            }
        }

        public static bool ShowGrid {
            get {
                return _showGrid;
            }
        }

        public static bool ShowUI {
            get {
                return _showUI;
            }
        }

        public static bool ShowVisualGrades {
            get {
                return _showVisualGrades;
            }
        }

        public static bool ShowWatermark {
            get {
                return _showWatermark;
            }
        }

        public static string SnId {
            get {
                return _snId;
            }
        }

        public static string SnToken {
            get {
                return _snToken;
            }
        }

        public static string SnUid {
            get {
                return _snUid;
            }
        }

        public static int StoreLogsDaysCount {
            get {
                return _storeLogsDaysCount;
            }
        }

        public static bool UpdateSecretAfterQueue {
            get {
                return _updateSecretAfterQueue;
            }
        }

        public static bool UseBadWordsFilter {
            get {
                return _useBadWordsFilter;
            }
            set {
                _useBadWordsFilter = value;
            }
        }

        public static bool UseLoginQueue {
            get {
                return _useLoginQueue;
            }
        }

        public static bool UseTestLogin {
            get {
                return _useTestLogin;
            }
        }

        public static bool WaitForEndOfFrameBeforeSessionOSX {
            get {
                return _waitForEndOfFrameBeforeSessionOSX;
            }
        }
    }
}
