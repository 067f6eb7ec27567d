/*
 * Holds the player's graphics, resolution, window-mode, sound and control settings in static
 * state, clamps each value when it is set, pushes them to Unity and persists them through an
 * IPerfConfigLoader. The static constructor builds the filtered list of full-screen sizes, maps
 * quality names to indices, builds the level-to-PerformanceSet table and fills defaults while
 * ApplySettings is suppressed. The usual sequence is LoadSettings to read stored values,
 * ApplySettings to push them to quality settings, shader LOD, post-effects, the screen and sound
 * volumes, and SaveSettings to write them back. WebPlayerPerfConfigLoader is one loader; it keeps
 * each value in PlayerPrefs under the public key constants. Native window calls run only on the
 * Windows or OSX player.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace Render
{
    public static class PerformanceController
    {
        /// <summary>
        /// WebPlayerPerfConfigLoader uses these as PlayerPrefs keys, and SaveSettings also uses
        /// USE_BADWORDS_FILTER as a session config variable name.
        /// </summary>
        public const string GRAPHICS_LEVEL = "graphics_level";
        public const string RESOLUTION_WIDTH = "resolution_width";
        public const string RESOLUTION_HEIGHT = "resolution_height";
        public const string RESOLUTION_WINDOW_WIDTH = "resolution_window_width";
        public const string RESOLUTION_WINDOW_HEIGHT = "resolution_window_height";
        public const string FULL_SCREEN = "full_screen";
        public const string FULL_SCREEN_CASTLE = "full_screen_castle";
        public const string MASTER_SOUND_LEVEL = "master_sound_level";
        public const string VOICE_LEVEL = "voice_level";
        public const string MUSIC_LEVEL = "music_level";
        public const string FX_LEVEL = "fx_level";
        public const string MOVE_ON_LEFT_CLICK = "move_on_left_click";
        public const string USE_BADWORDS_FILTER = "use_badwords_filter";
        public const string AUTO_ACCEPT_BATTLE = "auto_accept_battle";

        /// <summary>
        /// Changed is raised at the end of LoadSettings. FullScreenChanged is raised by the
        /// FullScreenCastle setter only when the value actually flips. ResolutionChanged is raised
        /// by CheckResolutionChanged after SetResolution has set its flag.
        /// </summary>
        public static event System.Action Changed;
        public static event System.Action<bool> FullScreenChanged;
        public static event System.Action<Resolution> ResolutionChanged;

        /// <summary>
        /// Margin subtracted from the desktop size when the window minimum is clamped, and passed
        /// to the native resizable-window call.
        /// </summary>
        private const int OFFSET_FOR_DESKTOP = 4;

        /// <summary>
        /// Defaults written by AutoDetect. GRAPHICS_LEVEL_VALUE is also the lower clamp bound of
        /// GraphicsLevel and the lowest key in _bind.
        /// </summary>
        private const int GRAPHICS_LEVEL_VALUE = 1;
        private const float MASTER_SOUND_LEVEL_VALUE = 1f;
        private const float VOICE_LEVEL_VALUE = 0.8f;
        private const float MUSIC_LEVEL_VALUE = 0.8f;
        private const float FX_LEVEL_VALUE = 0.8f;

        /// <summary>
        /// Cache of camera post-effect components, filled lazily and toggled by
        /// SetPostProcessLevel.
        /// </summary>
        private static List<MonoBehaviour> _postProcess = new List<MonoBehaviour>();
        /// <summary>
        /// These types are skipped by the scan, so the post-process switch never enables or
        /// disables them, even if they render images.
        /// </summary>
        private static List<Type> _postProcessExcludes = new List<Type>()
        {
            typeof(OutlineEffect),
        };

        /// <summary>
        /// While true, ApplySettings returns at once. It is held during AutoDetect and during the
        /// loader's Load, so applying cannot happen in the middle of filling values.
        /// </summary>
        private static bool _supressApply = false;

        /// <summary>
        /// Chosen once in the static constructor according to the platform.
        /// </summary>
        private static IPerfConfigLoader _configLoader;

        /// <summary>
        /// The order matters here. The resolution list must exist before AutoDetect, because
        /// GetWindowDefault reads it. ReadQualityLevels must run before _bind is built, because
        /// PerformanceSet receives the indices as int values.
        /// </summary>
        static PerformanceController()
        {
            _fullScreenResolutionsAvailable = GetFilteredResolutions();

            // A quality name that ReadQualityLevels does not find leaves its level at index 0.
            GOOD_QUALITY_LEVEL = 0;
            BEAUTIFUL_QUALITY_LEVEL = 0;
            FANTASTIC_QUALITY_LEVEL = 0;
            _autoAcceptBattle = true;

            // The web player keeps settings in PlayerPrefs, and every other platform uses the
            // standalone loader.
            if (Application.isWebPlayer)
            {
                _configLoader = new WebPlayerPerfConfigLoader();
            }
            else
            {
                _configLoader = new WindowsStandAlonePerfConfigLoader();
            }

            ReadQualityLevels();

            // Keys 1 to 3 match the range that GraphicsLevel clamps to, so the lookup
            // _bind[GraphicsLevel] in ApplySettings always finds an entry. Level 1 uses the
            // minimum shader LOD with post-effects off, and levels 2 and 3 use the maximum LOD
            // with post-effects on.
            _bind = new Dictionary<int, PerformanceSet>()
            {
                {1, new PerformanceSet(GOOD_QUALITY_LEVEL, ShaderLod.MinLod, false)},
                {2, new PerformanceSet(BEAUTIFUL_QUALITY_LEVEL, ShaderLod.MaxLod, true)},
                {3, new PerformanceSet(FANTASTIC_QUALITY_LEVEL, ShaderLod.MaxLod, true)}
            };
            AutoDetect();
        }

        public static Resolution ResolutionWindow
        {
            get
            {
                return _resolutionWindow;
            }
            set
            {
                var desktop = GetCurrentDesktopResolution();
                // The clamp's maximum is the value itself, so only the lower bound applies: the
                // smaller of desktop minus the offset and the configured window minimum. Example:
                // with a 1366 desktop and a minimum of 1024, the bound is 1024, so 800 becomes
                // 1024 and 1600 stays. With a 1024 desktop and a minimum of 1280, the bound is
                // 1020.
                value.width = Mathf.Clamp(value.width, Mathf.Min(desktop.width - OFFSET_FOR_DESKTOP, Lobby.Configs.Config.MinWinScreenWidth), value.width);
                value.height = Mathf.Clamp(value.height, Mathf.Min(desktop.height - OFFSET_FOR_DESKTOP, Lobby.Configs.Config.MinWinScreenHeight), value.height);
                _resolutionWindow = value;
            }
        }
        public static Resolution Resolution
        {
            get
            {
                return _resolution;
            }
            set
            {
                // Only minimum sizes are enforced, and there is no upper limit. A zero-sized value
                // is raised to the configured minimum.
                value.width = Mathf.Max(value.width, Lobby.Configs.Config.MinScreenWidth);
                value.height = Mathf.Max(value.height, Lobby.Configs.Config.MinScreenHeight);
                _resolution = value;
            }
        }
        public static int GraphicsLevel
        {
            get
            {
                return _graphicsLevel;
            }
            set
            {
                _graphicsLevel = value;
                // Keeps the level within 1..3, the keys of _bind. For example, 0 becomes 1 and 5
                // becomes 3.
                _graphicsLevel = Mathf.Clamp(_graphicsLevel, GRAPHICS_LEVEL_VALUE, 3);
            }
        }
        public static float MasterSoundLevel
        {
            get
            {
                return _masterSoundLevel;
            }
            set
            {
                // NaN is mapped to 0 explicitly, because Clamp01 passes NaN through. Each channel
                // is then reassigned to itself so that its setter reruns and recomputes the output
                // volume as channel times master. Example: master 0.5 and music 0.8 give a
                // MusicVolume of 0.4.
                _masterSoundLevel = float.IsNaN(value) ? 0.0f : Mathf.Clamp01(value);
                VoiceLevel = VoiceLevel;
                MusicLevel = MusicLevel;
                FxLevel = FxLevel;
            }
        }
        public static float VoiceLevel
        {
            get
            {
                return _voiceLevel;
            }
            set
            {
                // The stored level stays the player's own 0..1 value, and only the product with
                // master is sent to the sound manager. The music and fx setters follow the same
                // pattern for MusicVolume and UIVolume.
                _voiceLevel = value;
                _voiceLevel = float.IsNaN(_voiceLevel) ? 0.0f : Mathf.Clamp01(_voiceLevel);
                Unity.Components.SoundsManager.Sound.VoiceVolume = _voiceLevel * _masterSoundLevel;
            }
        }
        public static float MusicLevel
        {
            get
            {
                return _musicLevel;
            }
            set
            {
                _musicLevel = value;
                _musicLevel = float.IsNaN(_musicLevel) ? 0.0f : Mathf.Clamp01(_musicLevel);
                Unity.Components.SoundsManager.Sound.MusicVolume = _musicLevel * _masterSoundLevel;
            }
        }
        public static float FxLevel
        {
            get
            {
                return _fxLevel;
            }
            set
            {
                _fxLevel = value;
                _fxLevel = float.IsNaN(_fxLevel) ? 0.0f : Mathf.Clamp01(_fxLevel);
                Unity.Components.SoundsManager.Sound.UIVolume = _fxLevel * _masterSoundLevel;
            }
        }
        /// <summary>
        /// In this class the flag is only stored, saved and printed. The applied screen mode comes
        /// from _fullScreenCastle.
        /// </summary>
        public static bool FullScreen
        {
            get
            {
                return _fullScreen;
            }
            set
            {
                _fullScreen = value;
            }
        }
		/// <summary>
		/// The flags are computed from the old value before it is replaced. Full screen to windowed
		/// sets _needRestore, and windowed to full screen sets _needSave. Assigning the same value
		/// clears both flags and raises no event.
		/// </summary>
		public static bool FullScreenCastle
        {
            get
            {
                return _fullScreenCastle;
            }
            set
            {
                _needRestore = _fullScreenCastle && !value;
                _needSave = !_fullScreenCastle && value;
                var current = _fullScreenCastle;
                _fullScreenCastle = value;
                if (current != value)
                {
                    if (FullScreenChanged != null)
                    {
                        FullScreenChanged(value);
                    }
                }
            }
        }
        /// <summary>
        /// Both values are mirrored to and from the Lobby config in SaveSettings and LoadSettings.
        /// </summary>
        public static bool MoveOnLeftClick
        {
            get;
            set;
        }
        public static bool UseBadwordsFilter
        {
            get;
            set;
        }
        public static bool AutoAcceptBattle
        {
            get
            {
                return _autoAcceptBattle;
            }
            set
            {
                _autoAcceptBattle = value;
            }
        }

        /// <summary>
        /// Meant to be polled. The flag is cleared before the event is raised, so each
        /// SetResolution produces at most one ResolutionChanged.
        /// </summary>
        public static void CheckResolutionChanged()
        {
            if (!_isResoulutionChanged)
            {
                return;
            }
            _isResoulutionChanged = false;

            if (ResolutionChanged != null)
            {
                ResolutionChanged(Screen.currentResolution);
            }
        }

        /// <summary>
        /// When the actual screen mode differs from FullScreenCastle, this adopts the actual mode.
        /// It clears the _needSave that the setter may have set, so the following ApplySettings
        /// does not call SaveWindowState for this switch.
        /// </summary>
        public static void UpdateCastleFullScreen()
        {
            if (Screen.fullScreen != FullScreenCastle)
            {
                FullScreenCastle = !FullScreenCastle;
                _needSave = false;
                ApplySettings();
                SaveSettings();
            }
        }

        /// <summary>
        /// Passes the current full-screen mode to the native cursor clip call, and only on the
        /// Windows player.
        /// </summary>
        public static void ClipCursorForFullScreen()
        {
            if (Application.platform == RuntimePlatform.WindowsPlayer)
            {
                Native.NativeCode.ClipCursorForFullScreen(_fullScreenCastle);
            }
        }

        /// <summary>
        /// Only in windowed mode on Windows. The native call reports the new client size through
        /// the ref arguments. The ResolutionWindow setter then clamps that size.
        /// _forceSetResolution makes SetResolution call Screen.SetResolution even when Screen
        /// already reports that size, and it is reset afterwards.
        /// </summary>
        public static void CheckForWindowResize()
        {
            if (!_fullScreenCastle && Application.platform == RuntimePlatform.WindowsPlayer)
            {
                int width = Screen.width;
                int height = Screen.height;
                if (Native.NativeCode.CheckForWindowResize(ref width, ref height))
                {
                    _forceSetResolution = true;
                    ResolutionWindow = new Resolution() { width = width, height = height };
                    ApplySettings();
                    SaveSettings();
                    _forceSetResolution = false;
                }
            }
        }

        /// <summary>
        /// Gives the native layer the minimum window size and desktop margin, and only in windowed
        /// mode on Windows.
        /// </summary>
        public static void MakeWindowResizeble()
        {
            if (!_fullScreenCastle && Application.platform == RuntimePlatform.WindowsPlayer)
            {
                Native.NativeCode.MakeResizeble(Lobby.Configs.Config.MinWinScreenWidth, Lobby.Configs.Config.MinWinScreenHeight, OFFSET_FOR_DESKTOP);
            }
        }

        /// <summary>
        /// Runs only after a switch from full screen to windowed has set _needRestore. The flag is
        /// cleared only when the native call is made, so on other platforms it stays set.
        /// </summary>
        public static void RestoreWindowState()
        {
            if (_needRestore && !_fullScreenCastle)
            {
                if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.OSXPlayer)
                {
                    Native.NativeCode.RestoreWindowState();
                    _needRestore = false;
                }
            }
        }

        public static void SetWindowMoveMode(bool isIgnore)
        {
            if (Application.platform == RuntimePlatform.WindowsPlayer)
            {
                Native.NativeCode.SetWindowMoveMode(isIgnore);
            }
        }

        /// <summary>
        /// Counterpart of RestoreWindowState, called at the start of ApplySettings. It is consumed
        /// only after a switch from windowed to full screen.
        /// </summary>
        static private void SaveWindowState()
        {
            if (_needSave && (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.OSXPlayer))
            {
                Native.NativeCode.SaveWindowState();
                _needSave = false;
            }
        }

        /// <summary>
        /// Fills default values and leaves them unapplied. Resolution becomes the desktop entry,
        /// and the window size becomes the next size below it in the sorted list. Setting
        /// FullScreenCastle from its initial false to true also sets _needSave, so the first
        /// ApplySettings on Windows or OSX saves the window state.
        /// </summary>
        static private void AutoDetect()
        {
            _supressApply = true;
            GraphicsLevel = GRAPHICS_LEVEL_VALUE;
            MasterSoundLevel = MASTER_SOUND_LEVEL_VALUE;
            VoiceLevel = VOICE_LEVEL_VALUE;
            MusicLevel = MUSIC_LEVEL_VALUE;
            FxLevel = FX_LEVEL_VALUE;
            Resolution = GetFullScreenDefault();
            // Logs the resolution that AutoDetect chose.
            CydeRa.CLI.Debug("AutoDetected resolution is {0}x{1}", Resolution.width, Resolution.height);
            ResolutionWindow = GetWindowDefault();
            FullScreen = true;
            FullScreenCastle = true;
            _supressApply = false;
        }

        /// <summary>
        /// Load runs with applying suppressed, and values set here are not applied. The caller
        /// still has to call ApplySettings. The two Lobby config values override whatever the
        /// loader set. If any key was missing, SaveSettings writes the full set with the defaults
        /// filled in. Changed is raised in both cases.
        /// </summary>
        static public void LoadSettings()
        {
            _supressApply = true;
            bool isValid = _configLoader.Load();
            _supressApply = false;

            MoveOnLeftClick = Lobby.Configs.Config.CasualControlStyle;
            UseBadwordsFilter = Lobby.Configs.Config.UseBadWordsFilter;

            if(isValid)
            {
                CydeRa.CLI.Debug("Loaded performance settings:\n{0}", ToString());
            }
            else
            {
                CydeRa.CLI.Debug("Unable to load all settings, using default values for some of them");
                SaveSettings();
            }

            if (Changed != null)
            {
                Changed();
            }
        }

        /// <summary>
        /// Pushes the two control values into the Lobby config and the session config file before
        /// the loader saves the rest. The debug dump is logged only when the loader reports
        /// success.
        /// </summary>
        static public void SaveSettings()
        {
            Lobby.Configs.Config.CasualControlStyle = MoveOnLeftClick;
            Lobby.Configs.Config.UseBadWordsFilter = UseBadwordsFilter;
            CydeRa.Configs.ConfigSaver.UpdateVar(CydeRa.Scope.DEFAULT, Lobby.Configs.Config.SessionConfigFileName, "casual_control_style", Lobby.Configs.Config.CasualControlStyle);
            CydeRa.Configs.ConfigSaver.UpdateVar(CydeRa.Scope.DEFAULT, Lobby.Configs.Config.SessionConfigFileName, USE_BADWORDS_FILTER, Lobby.Configs.Config.UseBadWordsFilter);

            if(_configLoader.Save())
            {
                CydeRa.CLI.Debug("Saved performance settings:\n{0}", ToString());
            }
        }

        static public void DeleteSettings()
        {
        }

        /// <summary>
        /// The window move mode and the saved window state are handled before any resolution
        /// change. The quality level and shader LOD are written only when they differ, and the
        /// post-effects follow the level's set. The full-screen or window size is then chosen from
        /// _fullScreenCastle, not from FullScreen.
        /// </summary>
        static public void ApplySettings()
        {
            if (_supressApply)
            {
                return;
            }

            SetWindowMoveMode(true);
            SaveWindowState();

            // Safe lookup because GraphicsLevel is always clamped to a key of _bind.
            var set = _bind[GraphicsLevel];
            if (QualitySettings.GetQualityLevel() != set.QLevel)
            {
                QualitySettings.SetQualityLevel(set.QLevel);
            }

            if (Shader.globalMaximumLOD != (int)set.ShaderLod)
            {
                Shader.globalMaximumLOD = (int)set.ShaderLod;
            }

            SetPostProcessLevel(set.PostProcessEnabled);

            if (_fullScreenCastle)
            {
                SetResolution(Resolution);
            }
            else
            {
                SetResolution(ResolutionWindow);
            }

            if (MasterSoundLevel != _masterSoundLevel)
            {
                MasterSoundLevel = _masterSoundLevel;
            }

            if(Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.OSXPlayer)
            {
                // Delayed settings are applied only on the Windows and OSX players.
                DelayedSettingsWatcher.ApplyDelayedSettings();
            }
            CydeRa.CLI.Debug("Applyed performance settings:\n{0}", ToString());
        }

        /// <summary>
        /// Matches on width and height only, so the refresh rate is ignored.
        /// </summary>
        static bool IsCurrentResolutionInList(Resolution currentResolution)
        {
            return _fullScreenResolutionsAvailable.Any(resolution => resolution.width == currentResolution.width && resolution.height == currentResolution.height);
        }

        /// <summary>
        /// Returns false when the reported shader level is below 30, the value for shader model
        /// 3.0.
        /// </summary>
        public static bool CheckGraphicsCaps()
        {
            if (SystemInfo.graphicsShaderLevel < 30)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Multi-line dump of every setting, used by the debug logs.
        /// </summary>
        static public string ToString()
        {
            return string.Format(
                "Resolution: {0}x{1}\nResolutionWindow: {2}x{3}\nGraphicsLevel: {4}\nFullScreen: {5}\nFullScreenCastle: {6}\nMasterVolume: {7}\nVoiceLevel: {8}\nMusicLevel: {9}\nFxLevel: {10}\nMoveOnLeftClick: {11}\nuseBadWordsFilter: {12}",
                    Resolution.width, Resolution.height, ResolutionWindow.width, ResolutionWindow.height, GraphicsLevel, FullScreen, FullScreenCastle, MasterSoundLevel, VoiceLevel, MusicLevel, FxLevel, MoveOnLeftClick, UseBadwordsFilter);
        }

        private static void SetPostProcessLevel(bool enabled)
        {
            // Post-effect components are collected once and cached. The scan needs Camera.main to
            // exist, and it only keeps components that are enabled at scan time. Later calls just
            // toggle the cached list, unless a cached component was destroyed, which triggers a new scan.
            if (_postProcess == null || _postProcess.Count == 0 || _postProcess.Any(p => p == null))
            {
                // Rescan: a component is kept when its type has an instance method named
                // OnRenderImage, public or not, and it is enabled at this moment.
                _postProcess = new List<MonoBehaviour>();

                var components = Camera.main.GetComponents<MonoBehaviour>();
                foreach(var component in components)
                {
                    if(_postProcessExcludes.Contains(component.GetType()))
                    {
                        continue;
                    }

                    var methods = component.GetType().GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
                    foreach (var method in methods)
                    {
                        if (method.Name == "OnRenderImage" && component.enabled)
                        {
                            _postProcess.Add(component);
                        }
                    }
                }
            }

            // Sets every cached effect to the same state and skips entries that are null.
            foreach (var method in _postProcess)
            {
                if (method != null)
                {
                    method.enabled = enabled;
                }
            }
        }

        /// <summary>
        /// Returns the cached list itself, so changes made by a caller alter the list used for
        /// validation and defaults.
        /// </summary>
        public static List<Resolution> GetFullScreenResolutions()
        {
            return _fullScreenResolutionsAvailable;
        }

        /// <summary>
        /// Keeps the modes that meet the minimum size and whose aspect ratio is within about 10% of
        /// the desktop's, since a squared relative difference below 0.01 means an absolute
        /// difference below 0.1. Example: with a 1920x1080 desktop (ratio 1.778), 1366x768 differs
        /// by about 0.0004 and is kept, while 1280x1024 (ratio 1.25) differs by -0.297, squares to
        /// 0.088 and is dropped. When the desktop size is zero, the filter is skipped.
        /// </summary>
        static List<Resolution> GetFilteredResolutions()
        {
            var res = new List<Resolution>();
            var desktop = GetDesktop();
            if (desktop.height > 0 && desktop.width > 0)
            {
                var ratio = (float)desktop.width / (float)desktop.height;
                foreach (var r in Screen.resolutions)
                {
                    if (r.width >= Lobby.Configs.Config.MinScreenWidth && r.height >= Lobby.Configs.Config.MinScreenHeight)
                    {
                        var currRatio = (float)r.width / (float)r.height;
                        var ratioDiff = (currRatio - ratio) / ratio;
                        if (ratioDiff * ratioDiff < 0.010000001f)
                        {
                            if (!res.Contains(r))
                            {
                                res.Add(r);
                            }
                        }
                    }
                }

                // On OSX with a desktop at most 900 tall, an extra mode is added. Its height is
                // the desktop height minus the configured offset, and its width is that height
                // times the desktop ratio, truncated.
                if (Application.platform == RuntimePlatform.OSXPlayer)
                {
                    if (desktop.height <= 900)
                    {
                        int height = desktop.height - Lobby.Configs.Config.OSXWindowHeightOffset;
                        float width = (float)height * ratio;
                        var resolution = new Resolution() { width = (int)width, height = height };
                        if (!res.Contains(resolution))
                        {
                            res.Add(resolution);
                        }
                    }
                }
            }

            // Fallback when nothing qualifies: the desktop if it meets the minimum, then the
            // minimum size itself. This branch leaves the list unsorted.
            if (res.Count == 0)
            {
                if (desktop.width >= Lobby.Configs.Config.MinScreenWidth && desktop.height >= Lobby.Configs.Config.MinScreenHeight)
                {
                    res.Add(desktop);
                }

                var resolution = new Resolution() { width = Lobby.Configs.Config.MinScreenWidth, height = Lobby.Configs.Config.MinScreenHeight };
                if (!res.Contains(resolution))
                {
                    res.Add(resolution);
                }
            }
            else
            {
                // Sorts ascending by width, then by height, so the last entry is the largest and
                // GetWindowDefault can take the one before it.
                res.Sort(SortByResolution);
            }
            return res;
        }

        /// <summary>
        /// Comparator for List.Sort that compares width first and uses height only to break ties.
        /// </summary>
        static int SortByResolution(Resolution x, Resolution y)
        {
            if (x.width > y.width)
            {
                return 1;
            }

            if (x.width < y.width)
            {
                return -1;
            }

            if (x.width == y.width)
            {
                if (x.height > y.height)
                {
                    return 1;
                }
                if (x.height < y.height)
                {
                    return -1;
                }
            }
            return 0;
        }

        /// <summary>
        /// A size not in the filtered list is replaced by GetDesktop. The Resolution setter then
        /// raises it to the configured minimum if needed.
        /// </summary>
        public static void ValidateFullScreenResolution(Resolution resolution)
        {
            Resolution = IsCurrentResolutionInList(resolution) ? resolution : GetDesktop();
        }

        /// <summary>
        /// Returns true only on the OSX player.
        /// </summary>
        public static bool IsWinResolutionEdited()
        {
            return Application.platform == RuntimePlatform.OSXPlayer;
        }

        /// <summary>
        /// Includes the refresh rate. This form is used for the target resolution in the change
        /// log.
        /// </summary>
        static string GetResolutionString(Resolution resolution)
        {
            return string.Format("{0}x{1}:{2}", resolution.width, resolution.height, resolution.refreshRate);
        }

        static string GetResolutionString(int width, int height)
        {
            return string.Format("{0}x{1}", width, height);
        }

        /// <summary>
        /// Skips the call when the mode and size already match, unless CheckForWindowResize forced
        /// it. Otherwise the screen is set and the flag that CheckResolutionChanged reports is
        /// raised.
        /// </summary>
        static void SetResolution(Resolution resolution)
        {
            if (!_forceSetResolution && Screen.fullScreen == _fullScreenCastle && Screen.width == resolution.width && Screen.height == resolution.height)
            {
                return;
            }

            CydeRa.CLI.Debug("Castle resolution changed from '{0}', fullScreen '{1}' to '{2}', fullScreen '{3}'", GetResolutionString(Screen.width, Screen.height), Screen.fullScreen, GetResolutionString(resolution), _fullScreenCastle);
            Screen.SetResolution(resolution.width, resolution.height, _fullScreenCastle);

            if (Application.platform == RuntimePlatform.OSXPlayer)
            {
                // On OSX the full-screen flag is also assigned directly after SetResolution.
                Screen.fullScreen = _fullScreenCastle;
            }

            _isResoulutionChanged = true;
        }

        /// <summary>
        /// Takes the last entry of Screen.resolutions. If that list is empty, it falls back to the
        /// current desktop resolution and logs a warning.
        /// </summary>
        static Resolution GetDesktop()
        {
            if (Screen.resolutions != null && Screen.resolutions.Length > 0)
            {
                var resolution = Screen.resolutions[Screen.resolutions.Length - 1];
                return resolution;
            }
            else
            {
                var resolution = GetCurrentDesktopResolution();
                CydeRa.CLI.Warning("Resolutions list is empty. Using native resolution: {0}x{1}", resolution.width, resolution.height);
                return resolution;
            }
        }

        /// <summary>
        /// Off Windows this is Screen.currentResolution. On Windows the native call fills only the
        /// width and height, so the other fields keep their defaults.
        /// </summary>
        static Resolution GetCurrentDesktopResolution()
        {
            if(Application.platform != RuntimePlatform.WindowsPlayer)
            {
                return Screen.currentResolution;
            }
            else
            {
                var resolution = new Resolution();
                int width = 0;
                int height = 0;
                Native.NativeCode.GetCurrentDesktopResolution(ref width, ref height);
                resolution.width = width;
                resolution.height = height;
                return resolution;
            }
        }

        /// <summary>
        /// Returns the second-to-last entry of the sorted list. Example: for [1280x720, 1600x900,
        /// 1920x1080] that is 1600x900. With a single entry it uses the configured minimum window
        /// size.
        /// </summary>
        static Resolution GetWindowDefault()
        {
            return _fullScreenResolutionsAvailable.Count > 1 ? _fullScreenResolutionsAvailable[_fullScreenResolutionsAvailable.Count - 2] : new Resolution() { width = Lobby.Configs.Config.MinWinScreenWidth, height = Lobby.Configs.Config.MinWinScreenHeight };
        }

        /// <summary>
        /// If detection throws, the zero-sized default is returned, and the Resolution setter in
        /// AutoDetect then raises it to the minimum size.
        /// </summary>
        static Resolution GetFullScreenDefault()
        {
            var resolution = new Resolution();
            try
            {
                resolution = GetDesktop();
            }
            catch (Exception e)
            {
                CydeRa.CLI.Debug("Error during desktop resolution detecting: {0}", e.Message);
            }
            return resolution;
        }

        /// <summary>
        /// Built once in the static constructor and never replaced. GetFullScreenResolutions
        /// returns this same instance.
        /// </summary>
        static readonly List<Resolution> _fullScreenResolutionsAvailable;

        /// <summary>
        /// Maps each graphics level 1..3 to its quality index, shader LOD and post-effect switch.
        /// </summary>
        static readonly Dictionary<int, PerformanceSet> _bind;

        /// <summary>
        /// Indices into QualitySettings.names, found by ReadQualityLevels.
        /// </summary>
        static int GOOD_QUALITY_LEVEL = 0;
        static int BEAUTIFUL_QUALITY_LEVEL = 0;
        static int FANTASTIC_QUALITY_LEVEL = 0;

        /// <summary>
        /// Names must match exactly. If a name appears more than once, the last index wins.
        /// </summary>
        static private void ReadQualityLevels()
        {
            for(int i = 0; i < QualitySettings.names.Length; i++)
            {
                if(QualitySettings.names[i] == "Good")
                {
                    GOOD_QUALITY_LEVEL = i;
                }
                else if(QualitySettings.names[i] == "Beautiful")
                {
                    BEAUTIFUL_QUALITY_LEVEL = i;
                }
                else if (QualitySettings.names[i] == "Fantastic")
                {
                    FANTASTIC_QUALITY_LEVEL = i;
                }
            }
        }

        private static Resolution _resolutionWindow;

        private static Resolution _resolution;

        private static int _graphicsLevel;

        private static float _masterSoundLevel;

        private static float _voiceLevel;

        private static float _musicLevel;

        private static float _fxLevel;

        private static bool _fullScreen;

        /// <summary>
        /// The mode that ApplySettings and SetResolution actually apply: true means full screen at
        /// Resolution, and false means windowed at ResolutionWindow.
        /// </summary>
        private static bool _fullScreenCastle;

        private static bool _autoAcceptBattle = true;

        /// <summary>
        /// Set only while CheckForWindowResize applies a new size, so that SetResolution does not
        /// skip the call.
        /// </summary>
        private static bool _forceSetResolution = false;

        private static bool _needRestore = false;

        private static bool _needSave = false;

        /// <summary>
        /// Set by SetResolution and cleared by CheckResolutionChanged when it raises
        /// ResolutionChanged.
        /// </summary>
        private static bool _isResoulutionChanged = false;
    }

    /// <summary>
    /// PlayerPrefs-backed loader. It writes each value under PerformanceController's key constants
    /// and stores booleans as 1 or 0.
    /// </summary>
    class WebPlayerPerfConfigLoader : IPerfConfigLoader
    {
        /// <summary>
        /// Reads every value through the public getters. It always returns true, so SaveSettings
        /// always logs.
        /// </summary>
        public bool Save()
        {
            PlayerPrefs.SetInt(PerformanceController.GRAPHICS_LEVEL, PerformanceController.GraphicsLevel);
            PlayerPrefs.SetFloat(PerformanceController.MASTER_SOUND_LEVEL, PerformanceController.MasterSoundLevel);
            PlayerPrefs.SetFloat(PerformanceController.VOICE_LEVEL, PerformanceController.VoiceLevel);
            PlayerPrefs.SetFloat(PerformanceController.MUSIC_LEVEL, PerformanceController.MusicLevel);
            PlayerPrefs.SetFloat(PerformanceController.FX_LEVEL, PerformanceController.FxLevel);
            PlayerPrefs.SetInt(PerformanceController.RESOLUTION_WIDTH, PerformanceController.Resolution.width);
            PlayerPrefs.SetInt(PerformanceController.RESOLUTION_HEIGHT, PerformanceController.Resolution.height);
            PlayerPrefs.SetInt(PerformanceController.RESOLUTION_WINDOW_WIDTH, PerformanceController.ResolutionWindow.width);
            PlayerPrefs.SetInt(PerformanceController.RESOLUTION_WINDOW_HEIGHT, PerformanceController.ResolutionWindow.height);
            PlayerPrefs.SetInt(PerformanceController.FULL_SCREEN, PerformanceController.FullScreen ? 1 : 0);
            PlayerPrefs.SetInt(PerformanceController.FULL_SCREEN_CASTLE, PerformanceController.FullScreenCastle ? 1 : 0);
            PlayerPrefs.SetInt(PerformanceController.MOVE_ON_LEFT_CLICK, PerformanceController.MoveOnLeftClick ? 1 : 0);
            PlayerPrefs.SetInt(PerformanceController.AUTO_ACCEPT_BATTLE, PerformanceController.AutoAcceptBattle ? 1 : 0);
            return true;
        }

        /// <summary>
        /// Each present key is assigned through the public setter, so clamping and sound updates
        /// apply. A missing key makes the result false, but the other keys are still loaded.
        /// </summary>
        public bool Load()
        {
            bool isValid = true;

            if (PlayerPrefs.HasKey(PerformanceController.GRAPHICS_LEVEL))
            {
                PerformanceController.GraphicsLevel = PlayerPrefs.GetInt(PerformanceController.GRAPHICS_LEVEL);
            }
            else
            {
                isValid = false;
            }

            if (PlayerPrefs.HasKey(PerformanceController.MASTER_SOUND_LEVEL))
            {
                PerformanceController.MasterSoundLevel = PlayerPrefs.GetFloat(PerformanceController.MASTER_SOUND_LEVEL);
            }
            else
            {
                isValid = false;
            }

            if (PlayerPrefs.HasKey(PerformanceController.VOICE_LEVEL))
            {
                PerformanceController.VoiceLevel = PlayerPrefs.GetFloat(PerformanceController.VOICE_LEVEL);
            }
            else
            {
                isValid = false;
            }

            if (PlayerPrefs.HasKey(PerformanceController.MUSIC_LEVEL))
            {
                PerformanceController.MusicLevel = PlayerPrefs.GetFloat(PerformanceController.MUSIC_LEVEL);
            }
            else
            {
                isValid = false;
            }

            if (PlayerPrefs.HasKey(PerformanceController.FX_LEVEL))
            {
                PerformanceController.FxLevel = PlayerPrefs.GetFloat(PerformanceController.FX_LEVEL);
            }
            else
            {
                isValid = false;
            }

            if (PlayerPrefs.HasKey(PerformanceController.RESOLUTION_WIDTH) && PlayerPrefs.HasKey(PerformanceController.RESOLUTION_HEIGHT))
            {
                // The stored full-screen size goes through ValidateFullScreenResolution, so a size
                // missing from the filtered list becomes the desktop entry.
                PerformanceController.ValidateFullScreenResolution(new UnityEngine.Resolution() { width = PlayerPrefs.GetInt(PerformanceController.RESOLUTION_WIDTH), height = PlayerPrefs.GetInt(PerformanceController.RESOLUTION_HEIGHT) });
            }
            else
            {
                isValid = false;
            }

            if (PlayerPrefs.HasKey(PerformanceController.RESOLUTION_WINDOW_WIDTH) && PlayerPrefs.HasKey(PerformanceController.RESOLUTION_WINDOW_HEIGHT))
            {
                PerformanceController.ResolutionWindow = new Resolution() { width = PlayerPrefs.GetInt(PerformanceController.RESOLUTION_WINDOW_WIDTH), height = PlayerPrefs.GetInt(PerformanceController.RESOLUTION_WINDOW_HEIGHT) };
            }
            else
            {
                isValid = false;
            }

            if(PlayerPrefs.HasKey(PerformanceController.FULL_SCREEN))
            {
                // Only a stored 1 counts as true, and any other number reads as false.
                PerformanceController.FullScreen = PlayerPrefs.GetInt(PerformanceController.FULL_SCREEN) == 1 ? true : false;
            }
            else
            {
                isValid = false;
            }

            if(PlayerPrefs.HasKey(PerformanceController.FULL_SCREEN_CASTLE))
            {
                // Setting this can raise FullScreenChanged and set the restore and save flags.
                // ApplySettings is suppressed during this call.
                PerformanceController.FullScreenCastle = PlayerPrefs.GetInt(PerformanceController.FULL_SCREEN_CASTLE) == 1 ? true : false;
            }
            else
            {
                isValid = false;
            }

            if(PlayerPrefs.HasKey(PerformanceController.MOVE_ON_LEFT_CLICK))
            {
                PerformanceController.MoveOnLeftClick = PlayerPrefs.GetInt(PerformanceController.MOVE_ON_LEFT_CLICK) == 1 ? true : false;
            }
            else
            {
                isValid = false;
            }

            if(PlayerPrefs.HasKey(PerformanceController.AUTO_ACCEPT_BATTLE))
            {
                PerformanceController.AutoAcceptBattle = PlayerPrefs.GetInt(PerformanceController.AUTO_ACCEPT_BATTLE) == 1 ? true : false;
            }
            else
            {
                isValid = false;
            }

            return isValid;
        }

        /// <summary>
        /// After these keys are removed, the next Load returns false, so LoadSettings rewrites them
        /// with the current values.
        /// </summary>
        public bool Delete()
        {
            PlayerPrefs.DeleteKey(PerformanceController.GRAPHICS_LEVEL);
            PlayerPrefs.DeleteKey(PerformanceController.MASTER_SOUND_LEVEL);
            PlayerPrefs.DeleteKey(PerformanceController.VOICE_LEVEL);
            PlayerPrefs.DeleteKey(PerformanceController.MUSIC_LEVEL);
            PlayerPrefs.DeleteKey(PerformanceController.FX_LEVEL);
            PlayerPrefs.DeleteKey(PerformanceController.RESOLUTION_WIDTH);
            PlayerPrefs.DeleteKey(PerformanceController.RESOLUTION_HEIGHT);
            PlayerPrefs.DeleteKey(PerformanceController.RESOLUTION_WINDOW_WIDTH);
            PlayerPrefs.DeleteKey(PerformanceController.RESOLUTION_WINDOW_HEIGHT);
            PlayerPrefs.DeleteKey(PerformanceController.FULL_SCREEN);
            PlayerPrefs.DeleteKey(PerformanceController.FULL_SCREEN_CASTLE);
            PlayerPrefs.DeleteKey(PerformanceController.MOVE_ON_LEFT_CLICK);
            return true;
        }
    }
}
