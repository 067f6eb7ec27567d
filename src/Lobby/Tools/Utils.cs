using System;
using System.IO;
using Lobby.Configs;
using UnityEngine;
using Level = CydeRa.Log.Level;

namespace Lobby.Tools
{
    /// <summary>
    /// Helpers of the client; this part serves the logs.
    /// </summary>
    public static partial class Utils
    {
        /// <summary>
        /// The file the Unity player writes its own log to, next to the data.
        /// </summary>
        private const string UNITY_LOG_FILE_NAME = "output_log.txt";

        /// <summary>
        /// The least severe level written to the logs, from the settings.
        /// </summary>
        public static Level GetCurrentLogLevel()
        {
            return Config.LogLevel;
        }

        /// <summary>
        /// Keeps a copy of the player's own log of this run among the personal logs.
        /// </summary>
        public static void CopyUnityLogs()
        {
            string unityLog = Path.Combine(Application.dataPath, UNITY_LOG_FILE_NAME);
            if (!File.Exists(unityLog))
            {
                return;
            }

            string copy = string.Format("{0}{1}-unity-{2}-{3}.txt", EnvironmentUtils.PersonalLogFolder,
                AssemblyInfoAccessor.ShortTitle, EnvironmentUtils.InitNow.ToString("yyyy.MM.dd-HH.mm.ss"), AssemblyInfoAccessor.Configuration);
            File.Copy(unityLog, copy, true);
        }

        /// <summary>
        /// Deletes the files of the folder last written before the given time.
        /// </summary>
        public static void DeleteAllOutOfDateFiles(string folder, DateTime before)
        {
            if (!Directory.Exists(folder))
            {
                return;
            }

            foreach (string file in Directory.GetFiles(folder))
            {
                if (File.GetLastWriteTime(file) < before)
                {
                    File.Delete(file);
                }
            }
        }
    }
}
