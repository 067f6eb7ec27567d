/*
 * Holds the cached login key in a private static field tagged for Scope.Cache under the name
 * "login_key", plus the file name used for cached settings.
 */
using System;
using CydeRa;
using Object = UnityEngine.Object;

namespace Lobby.Configs {
    public class CachedConfig {

        private const string _cachedConfigFileName = "cachedConfig.cfg";

        [ConfigAttribute("login_key", Scope.Cache)]
        private static string _loginKey;
        
        public static string CachedConfigFileName {
            get { return _cachedConfigFileName; }
        }

        public static string LoginKey {
            get { return _loginKey; }
            // The setter lets code change the cached key directly.
            set { _loginKey = value; }
        }
    }
}
