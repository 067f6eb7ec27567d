/*
 * Mirrors CLI messages into Unity's console, picking Debug.Log, LogWarning or LogError from the
 * level; only the single levels named in the switch are printed.
 */
using System;
using CydeRa;
using CydeRa.Log;
using UnityEngine;

namespace CydeRa.Listeners
{
    public class UnityDebugLogListener : Listener
    {
        protected override void OnMessage(Channel channel, int thread, Level level, DateTime time, string message)
        {
            // A value with several level flags set matches no case and is not printed.
            switch (level)
            {
                case Level.Debug:
                case Level.Info:
                case Level.Text:
                    {
                        Debug.Log(message);
                        break;
                    }
                case Level.Warning:
                    {
                        Debug.LogWarning(message);
                        break;
                    }
                case Level.Assert:
                case Level.DataAssert:
                case Level.Error:
                    {
                        Debug.LogError(message);
                        break;
                    }
            }


        }
    }
}
