using System;

namespace CydeRa.Log
{
    public static class LogUtils
    {
        /// <summary>
        /// "Title-Channel-yyyy.MM.dd-HH.mm.ss-Configuration-Revision.log".
        /// </summary>
        public static string GetLogFileName(string title, string channelName, DateTime time, string configuration, object revision)
        {
            return string.Format("{0}-{1}-{2}-{3}-{4}.log", title, channelName, time.ToString("yyyy.MM.dd-HH.mm.ss"), configuration, revision);
        }

        /// <summary>
        /// One line of a log file: time, level, thread and the message.
        /// </summary>
        internal static string FormatLine(int thread, Level level, DateTime time, string message)
        {
            return string.Format("{0} [{1}] ({2}) {3}", time.ToString("HH:mm:ss.fff"), level, thread, message);
        }
    }
}
