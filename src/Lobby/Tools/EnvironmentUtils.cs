using System;
using System.IO;
using UnityEngine;

namespace Lobby.Tools
{
    /// <summary>
    /// The folders the client reads and writes. Folders end with a slash, so callers append file
    /// names directly; those under the program come from Application.dataPath, the user's ones
    /// lie under Documents/My Games/&lt;assembly title&gt;/ and are made when the client starts.
    /// </summary>
    public static class EnvironmentUtils
    {
        private static readonly DateTime _initNow = DateTime.Now;

        static EnvironmentUtils()
        {
            Directory.CreateDirectory(SessionConfigFolder);
            Directory.CreateDirectory(PersonalLogFolder);
        }

        /// <summary>
        /// The moment the client started; it names the log files of this run.
        /// </summary>
        public static DateTime InitNow
        {
            get { return _initNow; }
        }

        public static string ProductName
        {
            get { return AssemblyInfoAccessor.ShortTitle; }
        }

        /// <summary>
        /// The user's documents folder, without a trailing slash.
        /// </summary>
        public static string MyDocumentsFolder
        {
            get { return Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments, Environment.SpecialFolderOption.Create); }
        }

        /// <summary>
        /// The folder of the running program, where the battle program is started from.
        /// </summary>
        public static string CastleExecutableDirectory
        {
            get { return AppContext.BaseDirectory; }
        }

        /// <summary>
        /// Data shipped with the program: static data, settings, input settings.
        /// </summary>
        public static string ResourcesFolder
        {
            get { return Application.dataPath + "/Resources/"; }
        }

        public static string CommonConfigFolder
        {
            get { return ResourcesFolder + "Configs/"; }
        }

        public static string InputConfigFolder
        {
            get { return ResourcesFolder + "Configs/Input/"; }
        }

        /// <summary>
        /// The user's folder, shared with the battle program: settings and hotkeys.
        /// </summary>
        public static string SessionConfigFolder
        {
            get { return MyDocumentsFolder + "/My Games/" + AssemblyInfoAccessor.Title + "/"; }
        }

        public static string PersonalLogFolder
        {
            get { return SessionConfigFolder + "Logs/"; }
        }

        /// <summary>
        /// The folder the log files of this run are written to.
        /// </summary>
        public static string LogsFolderName
        {
            get { return PersonalLogFolder; }
        }

        public static string PersonalScreenShotsFolder
        {
            get { return SessionConfigFolder + "ScreenShots/"; }
        }
    }
}
