using System;
using System.Collections.Generic;

namespace Lobby.Tools
{
    /// <summary>
    /// Reads the arguments the launcher starts the client with. They come in pairs, a name and
    /// its value, as in the battle program's command line:
    /// <c>snId ID snUserid USER snToken TOKEN snToken2 TOKEN2 server SERVER secret SECRET queue 1</c>.
    /// The tokens come URL-escaped. The end of the login queue rewrites the pairs, so the command
    /// line handed on to restart the client logs in without queueing again.
    /// </summary>
    public static class CommandLineUtilities
    {
        private const string SN_ID = "snId";
        private const string SN_USERID = "snUserid";
        private const string SN_TOKEN = "snToken";
        private const string SN_TOKEN2 = "snToken2";
        private const string SERVER = "server";
        private const string SECRET = "secret";
        private const string QUEUE = "queue";

        private static readonly List<string> _arguments = ReadArguments();

        private static List<string> ReadArguments()
        {
            var arguments = new List<string>(Environment.GetCommandLineArgs());
            // The first one is the program itself.
            arguments.RemoveAt(0);
            return arguments;
        }

        public static string FindSnId()
        {
            return FindValue(SN_ID);
        }

        public static string FindSnUserid()
        {
            return FindValue(SN_USERID);
        }

        public static string FindSnToken()
        {
            return FindValue(SN_TOKEN);
        }

        public static string FindSnToken2()
        {
            return FindValue(SN_TOKEN2);
        }

        public static string FindServer()
        {
            return FindValue(SERVER);
        }

        public static string FindSecret()
        {
            return FindValue(SECRET);
        }

        /// <summary>
        /// The launcher started the client: it handed over a social network token.
        /// </summary>
        public static bool IsLauncherLoad()
        {
            return FindValue(SN_TOKEN) != null;
        }

        /// <summary>
        /// The launcher asks to log in through the login queue: "queue 1".
        /// </summary>
        public static bool NeedQueueLogin()
        {
            return FindValue(QUEUE) == "1";
        }

        /// <summary>
        /// Takes the server, token and secret handed out at the end of the login queue and turns
        /// queueing off.
        /// </summary>
        public static void DisableLoginQueue(string server, string snToken, string secret)
        {
            SetValue(SERVER, server);
            SetValue(SN_TOKEN, snToken);
            SetValue(SECRET, secret);
            SetValue(QUEUE, "0");
        }

        /// <summary>
        /// The client's arguments as one quoted argument, which the battle program passes back
        /// when it restarts the client.
        /// </summary>
        public static string GetOriginalCommandLine()
        {
            return "\"" + string.Join(" ", _arguments.ToArray()) + "\"";
        }

        /// <summary>
        /// The value after the first argument of that name, or null when it is not given.
        /// </summary>
        private static string FindValue(string name)
        {
            int index = _arguments.FindIndex(argument => string.Equals(argument, name, StringComparison.OrdinalIgnoreCase));
            if (index < 0 || index + 1 >= _arguments.Count)
            {
                return null;
            }
            return _arguments[index + 1];
        }

        private static void SetValue(string name, string value)
        {
            int index = _arguments.FindIndex(argument => string.Equals(argument, name, StringComparison.OrdinalIgnoreCase));
            if (index < 0)
            {
                _arguments.Add(name);
                _arguments.Add(value);
            }
            else
            {
                _arguments[index + 1] = value;
            }
        }
    }
}
