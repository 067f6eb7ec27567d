/*
 * Feeds Unity exceptions into the CLI: once Attach registers the callback, each LogType.Exception
 * entry becomes a CLI.Assert carrying its stack trace, and every other log type is ignored.
 */
using UnityEngine;

namespace CydeRa.Listeners
{
    public class UnityLogToCLIMirror
    {
        public static void Attach()
        {
            Application.RegisterLogCallback(HandleUnityLog);
        }

        private static void HandleUnityLog(string logString, string stackTrace, LogType type)
        {
            switch (type)
            {
                case LogType.Exception:
                    CLI.Assert(logString + "\n" + stackTrace);
                    break;
                default:
                    break;
            }
        }
    }
}
