using System;
using System.IO;
using CydeRa.Log;

namespace CydeRa.Listeners
{
    /// <summary>
    /// Appends the messages of its channel to one file. Without the buffer each line is flushed at
    /// once, so the file is complete even after a crash.
    /// </summary>
    public class FileLogListener : Listener
    {
        private readonly string _path;
        private readonly bool _useBuffer;
        private StreamWriter _writer;

        public FileLogListener(string fileName, string folder, bool useBuffer, params Level[] levels)
            :
            base(fileName, levels)
        {
            _path = Path.Combine(folder, fileName);
            _useBuffer = useBuffer;
        }

        protected override void OnMessage(Channel channel, int thread, Level level, DateTime time, string message)
        {
            if (_writer == null)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(_path)));
                _writer = new StreamWriter(_path, true);
            }
            _writer.WriteLine(LogUtils.FormatLine(thread, level, time, message));
            if (!_useBuffer)
            {
                _writer.Flush();
            }
        }

        protected internal override void Close()
        {
            if (_writer != null)
            {
                _writer.Close();
                _writer = null;
            }
        }
    }
}
