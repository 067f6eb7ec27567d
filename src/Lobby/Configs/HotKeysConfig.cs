/*
 * Holds the castle hot-key bindings as private static KeyCode fields. Each field has a default key
 * and a ConfigAttribute giving its setting name in Scope.User, and the file name for these
 * settings is exposed alongside them. The public properties only have getters, so code outside
 * this class cannot change a binding through them.
 */
using System;
using CydeRa;
using Object = UnityEngine.Object;

namespace Lobby.Configs {
    public static class HotKeysConfig {
        private const string _hotKeysConfigFileName = "castleHotKeysConfig.cfg";

        #region HotKeys
        /// <summary>
        /// The four movement bindings default to the cursor arrow keys.
        /// </summary>
        [ConfigAttribute("arrow_up", Scope.User)]
        private static UnityEngine.KeyCode _arrowUp = UnityEngine.KeyCode.UpArrow;

        [ConfigAttribute("arrow_down", Scope.User)]
        private static UnityEngine.KeyCode _arrowDown = UnityEngine.KeyCode.DownArrow;

        [ConfigAttribute("arrow_left", Scope.User)]
        private static UnityEngine.KeyCode _arrowLeft = UnityEngine.KeyCode.LeftArrow;

        [ConfigAttribute("arrow_right", Scope.User)]
        private static UnityEngine.KeyCode _arrowRight = UnityEngine.KeyCode.RightArrow;

        /// <summary>
        /// Escape is the default close key.
        /// </summary>
        [ConfigAttribute("close", Scope.User)]
        private static UnityEngine.KeyCode _close = UnityEngine.KeyCode.Escape;

        /// <summary>
        /// The UI visibility switch defaults to LeftAlt, a modifier key, so it also registers
        /// whenever Alt is used with another key.
        /// </summary>
        [ConfigAttribute("ui_visible_switch", Scope.User)]
        private static UnityEngine.KeyCode _uiVisibleSwitch = UnityEngine.KeyCode.LeftAlt;

        /// <summary>
        /// The three screenshot bindings are F10, LeftShift and F5; the high-quality one is a
        /// modifier key, unlike the other two.
        /// </summary>
        [ConfigAttribute("take_screenshot", Scope.User)]
        private static UnityEngine.KeyCode _takeScreenshot = UnityEngine.KeyCode.F10;

        [ConfigAttribute("take_hqscreenshot", Scope.User)]
        private static UnityEngine.KeyCode _takeHQScreenshot = UnityEngine.KeyCode.LeftShift;

        [ConfigAttribute("take_screenshot_fullsize", Scope.User)]
        private static UnityEngine.KeyCode _takeScreenshotFullSize = UnityEngine.KeyCode.F5;

        /// <summary>
        /// The four grid bindings use keypad digits 0 to 3 in the order plain, all, buildings,
        /// decorations.
        /// </summary>
        [ConfigAttribute("show_grid", Scope.User)]
        private static UnityEngine.KeyCode _showGrid = UnityEngine.KeyCode.Keypad0;

        [ConfigAttribute("show_grid_all", Scope.User)]
        private static UnityEngine.KeyCode _showGridAll = UnityEngine.KeyCode.Keypad1;

        [ConfigAttribute("show_grid_buildings", Scope.User)]
        private static UnityEngine.KeyCode _showGridBuildings = UnityEngine.KeyCode.Keypad2;

        [ConfigAttribute("show_grid_decorations", Scope.User)]
        private static UnityEngine.KeyCode _showGridDecorations = UnityEngine.KeyCode.Keypad3;

        /// <summary>
        /// Chat defaults span F1 to F4, but the field order is global F1, clan F3, lfg F4, group
        /// F2, so keys do not follow declaration order.
        /// </summary>
        [ConfigAttribute("chat_global", Scope.User)]
        private static UnityEngine.KeyCode _chatGlobal = UnityEngine.KeyCode.F1;

        [ConfigAttribute("chat_clan", Scope.User)]
        private static UnityEngine.KeyCode _chatClan = UnityEngine.KeyCode.F3;

        [ConfigAttribute("chat_lfg", Scope.User)]
        private static UnityEngine.KeyCode _chatLFG = UnityEngine.KeyCode.F4;

        [ConfigAttribute("chat_group", Scope.User)]
        private static UnityEngine.KeyCode _chatGroup = UnityEngine.KeyCode.F2;
        #endregion

        /// <summary>
        /// Name of the file holding the user-scoped hot-key settings, as opposed to the cache file
        /// used by CachedConfig.
        /// </summary>
        public static string HotKeysConfigFileName { 
            get { return _hotKeysConfigFileName; }
        }

        /// <summary>
        /// Each property returns its field's current value, so a binding changed in its field is
        /// seen on the next read.
        /// </summary>
        public static UnityEngine.KeyCode ArrowUp {
            get {
                return _arrowUp;
            }
        }

        public static UnityEngine.KeyCode ArrowDown {
            get {
                return _arrowDown;
            }
        }

        public static UnityEngine.KeyCode ArrowLeft {
            get {
                return _arrowLeft;
            }
        }

        public static UnityEngine.KeyCode ArrowRight {
            get {
                return _arrowRight;
            }
        }

        public static UnityEngine.KeyCode Close {
            get {
                return _close;
            }
        }

        public static UnityEngine.KeyCode UIVisibleSwitch {
            get {
                return _uiVisibleSwitch;
            }
        }

        public static UnityEngine.KeyCode TakeScreenshot {
            get {
                return _takeScreenshot;
            }
        }

        public static UnityEngine.KeyCode TakeHQScreenshot {
            get {
                return _takeHQScreenshot;
            }
        }

        public static UnityEngine.KeyCode TakeScreenshotFullSize {
            get {
                return _takeScreenshotFullSize;
            }
        }

        public static UnityEngine.KeyCode ShowGrid {
            get {
                return _showGrid;
            }
        }

        public static UnityEngine.KeyCode ShowGridAll {
            get {
                return _showGridAll;
            }
        }

        public static UnityEngine.KeyCode ShowGridBuildings {
            get {
                return _showGridBuildings;
            }
        }

        public static UnityEngine.KeyCode ShowGridDecorations {
            get {
                return _showGridDecorations;
            }
        }

        public static UnityEngine.KeyCode ChatGlobal {
            get {
                return _chatGlobal;
            }
        }

        public static UnityEngine.KeyCode ChatClan {
            get {
                return _chatClan;
            }
        }

        public static UnityEngine.KeyCode ChatLFG {
            get {
                return _chatLFG;
            }
        }

        public static UnityEngine.KeyCode ChatGroup {
            get {
                return _chatGroup;
            }
        }
    }
}
