using System;
using System.Collections.Generic;
using System.Threading;
using CydeRa.Configs;
using CydeRa.Log;

namespace CydeRa
{
    /// <summary>
    /// The front of the library: log messages by level on the channels, the console commands and
    /// the settings files.
    /// </summary>
    public static class CLI
    {
        /// <summary>
        /// A message posted before the logs were turned on.
        /// </summary>
        private class HeldMessage
        {
            public Channel Channel;
            public int Thread;
            public Level Level;
            public DateTime Time;
            public string Text;
        }

        private static readonly object _lock = new object();
        private static readonly Channel _defaultChannel = new Channel("Default");
        private static readonly Channel _gameChannel = new Channel("Game");
        private static readonly Channel _chatChannel = new Channel("Chat");
        private static readonly Channel _netChannel = new Channel("Net");
        private static readonly Channel[] _channels = { _defaultChannel, _gameChannel, _chatChannel, _netChannel };
        private static readonly CommandsManager _commandsManager = new CommandsManager();
        private static readonly List<Listener> _listeners = new List<Listener>();
        private static readonly List<HeldMessage> _heldMessages = new List<HeldMessage>();
        private static bool _logsOn;
        private static Level _minLevel;

        /// <summary>
        /// The channel every message reaches, besides the channel of its area; its listeners write
        /// every message.
        /// </summary>
        public static Channel DefaultChannel { get { return _defaultChannel; } }

        /// <summary>
        /// The area of the messages sent through Debug, Info, Warning, Error and the asserts.
        /// </summary>
        public static Channel GameChannel { get { return _gameChannel; } }

        public static Channel ChatChannel { get { return _chatChannel; } }

        public static Channel NetChannel { get { return _netChannel; } }

        public static IEnumerable<Channel> Channels { get { return _channels; } }

        public static CommandsManager CommandsManager { get { return _commandsManager; } }

        /// <summary>
        /// The listener hears every message once, on the channel of its area.
        /// </summary>
        public static void AddListener(Listener listener)
        {
            lock (_lock)
            {
                _listeners.Add(listener);
            }
        }

        /// <summary>
        /// Until the first call messages are held; from then on messages below the level are
        /// dropped, the held ones included, and the rest go to the listeners.
        /// </summary>
        public static void TurnOnLogs(Level level)
        {
            lock (_lock)
            {
                _logsOn = true;
                _minLevel = level;
                foreach (var held in _heldMessages)
                {
                    Post(held.Channel, held.Thread, held.Level, held.Time, held.Text);
                }
                _heldMessages.Clear();
            }
        }

        /// <summary>
        /// Closes the log files; a later message opens its file again.
        /// </summary>
        public static void FreeLogs()
        {
            lock (_lock)
            {
                foreach (var channel in _channels)
                {
                    channel.Free();
                }
                foreach (var listener in _listeners)
                {
                    listener.Close();
                }
            }
        }

        /// <summary>
        /// True in development builds: the console, offline mode and the full logs are allowed.
        /// </summary>
        public static bool IsDebugVersion()
        {
            return UnityEngine.Debug.isDebugBuild;
        }

        public static void Debug(string format, params object[] args)
        {
            Write(Level.Debug, format, args);
        }

        public static void Info(string format, params object[] args)
        {
            Write(Level.Info, format, args);
        }

        public static void Warning(string format, params object[] args)
        {
            Write(Level.Warning, format, args);
        }

        public static void Error(string format, params object[] args)
        {
            Write(Level.Error, format, args);
        }

        public static void Assert(string format, params object[] args)
        {
            Write(Level.Assert, format, args);
        }

        public static void Assert(Exception exception)
        {
            Write(Level.Assert, exception.ToString(), new object[0]);
        }

        /// <summary>
        /// Logs the message when the condition does not hold, and returns true then, so callers
        /// write "if (CLI.Assert(x != null, ...)) return;".
        /// </summary>
        public static bool Assert(bool condition, string format, params object[] args)
        {
            if (!condition)
            {
                Write(Level.Assert, format, args);
            }
            return !condition;
        }

        /// <summary>
        /// An assert about the game data rather than the code.
        /// </summary>
        public static void DataAssert(string format, params object[] args)
        {
            Write(Level.DataAssert, format, args);
        }

        /// <summary>
        /// As Assert: logs when the condition does not hold and returns true then.
        /// </summary>
        public static bool DataAssert(bool condition, string format, params object[] args)
        {
            if (!condition)
            {
                Write(Level.DataAssert, format, args);
            }
            return !condition;
        }

        /// <summary>
        /// Runs a console command line: the command name, then its arguments split at spaces.
        /// While the commands queue is busy the line waits its turn.
        /// </summary>
        public static void Execute(string line)
        {
            _commandsManager.Enqueue(line);
        }

        /// <summary>
        /// Sets the static fields of the types that carry [Config(name)] from the file of that
        /// scope's folder: those whose attribute names that scope, or all of them when none does.
        /// False when the file is missing or a value does not fit its field.
        /// </summary>
        public static bool Load(string fileName, Scope scope, params Type[] types)
        {
            return ConfigSaver.Load(_commandsManager.GetConfigPath(scope, fileName), scope, types);
        }

        /// <summary>
        /// Writes the [Config] fields of the types to the file of that scope's folder, keeping the
        /// other values the file holds.
        /// </summary>
        public static void Store(Scope scope, string fileName, params Type[] types)
        {
            ConfigSaver.Store(_commandsManager.GetConfigPath(scope, fileName), types);
        }

        /// <summary>
        /// Reads the name/value lines of the file in file order; false, with an empty list, when
        /// there is no such file.
        /// </summary>
        public static bool TryReadStaticDataOverrides(string fileName, Scope scope, out List<KeyValuePair<string, string>> overrides)
        {
            overrides = ConfigSaver.Read(_commandsManager.GetConfigPath(scope, fileName));
            if (overrides == null)
            {
                overrides = new List<KeyValuePair<string, string>>();
                return false;
            }
            return true;
        }

        private static void Write(Level level, string format, object[] args)
        {
            Write(_gameChannel, level, format, args);
        }

        /// <summary>
        /// Posts the message on the default channel and on the channel of its area (chat, net or
        /// game). The arguments are formatted in only when there are any, so a bare message may
        /// hold braces.
        /// </summary>
        public static void Write(Channel area, Level level, string format, params object[] args)
        {
            var text = args.Length == 0 ? format : string.Format(format, args);
            var thread = Thread.CurrentThread.ManagedThreadId;
            var time = DateTime.Now;
            lock (_lock)
            {
                if (!_logsOn)
                {
                    var held = new HeldMessage();
                    held.Channel = area;
                    held.Thread = thread;
                    held.Level = level;
                    held.Time = time;
                    held.Text = text;
                    _heldMessages.Add(held);
                    return;
                }
                Post(area, thread, level, time, text);
            }
        }

        private static void Post(Channel area, int thread, Level level, DateTime time, string text)
        {
            if (level >= _minLevel)
            {
                _defaultChannel.Post(thread, level, time, text);
                area.Post(thread, level, time, text);
                foreach (var listener in _listeners)
                {
                    listener.Receive(area, thread, level, time, text);
                }
            }
        }
    }
}
