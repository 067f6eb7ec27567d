using System;
using System.IO;
using CydeRa.Log;

namespace CydeRa.Listeners
{
    /// <summary>
    /// Writes each message it receives (errors and asserts) to a file of its own, named by the
    /// message's time, so every failure of a run can be sent or looked at apart.
    /// </summary>
    public class ExceptionFileLogListener : Listener
    {
        private readonly string _title;
        private readonly string _channelName;
        private readonly string _configuration;
        private readonly object _revision;
        private readonly string _folder;

        public ExceptionFileLogListener(string title, string channelName, string configuration, object revision, string folder, params Level[] levels)
            :
            base(channelName, levels)
        {
            _title = title;
            _channelName = channelName;
            _configuration = configuration;
            _revision = revision;
            _folder = folder;
        }

        /// <summary>
        /// Messages within the same second share a file, one after another.
        /// </summary>
        protected override void OnMessage(Channel channel, int thread, Level level, DateTime time, string message)
        {
            Directory.CreateDirectory(_folder);
            var fileName = LogUtils.GetLogFileName(_title, _channelName + "-Exception", time, _configuration, _revision);
            File.AppendAllText(Path.Combine(_folder, fileName), LogUtils.FormatLine(thread, level, time, message) + Environment.NewLine);
        }
    }
}
