using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace CydeRa
{
    /// <summary>
    /// The console commands collected from [Config(name)] methods, the queue that runs them, and
    /// the folders of the settings scopes.
    /// </summary>
    public class CommandsManager
    {
        private readonly Dictionary<Scope, string> _configSearchFolders = new Dictionary<Scope, string>();
        private readonly Dictionary<string, Action<string[]>> _commands = new Dictionary<string, Action<string[]>>(StringComparer.OrdinalIgnoreCase);
        private readonly Queue<string> _queue = new Queue<string>();
        private bool _commandsQueueBusy;

        /// <summary>
        /// The folder of each scope. The file of a scope never added here lies in the User scope's
        /// folder, or is named as given, from the current directory, while that is not added either.
        /// </summary>
        public Dictionary<Scope, string> ConfigSearchFolders { get { return _configSearchFolders; } }

        /// <summary>
        /// A command that has to wait for something sets it; the lines executed meanwhile queue up
        /// and run, in order, once it is cleared.
        /// </summary>
        public bool CommandsQueueBusy
        {
            get { return _commandsQueueBusy; }
            set
            {
                _commandsQueueBusy = value;
                RunQueue();
            }
        }

        /// <summary>
        /// Registers every method of the holder marked [Config(name)], each a void M(string[] args),
        /// as the command of that name; a name collected again takes the newer method.
        /// </summary>
        public void CollectMethods(object holder)
        {
            var flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            foreach (var method in holder.GetType().GetMethods(flags))
            {
                var attributes = method.GetCustomAttributes(typeof(ConfigAttribute), true);
                if (attributes.Length == 0)
                {
                    continue;
                }
                var name = ((ConfigAttribute)attributes[0]).Name;
                _commands[name] = (Action<string[]>)Delegate.CreateDelegate(typeof(Action<string[]>), holder, method);
            }
        }

        /// <summary>
        /// The command names that begin with the fragment, in alphabetical order.
        /// </summary>
        public List<string> GetPossibleCommands(string fragment)
        {
            var result = new List<string>();
            foreach (var name in _commands.Keys)
            {
                if (name.StartsWith(fragment, StringComparison.OrdinalIgnoreCase))
                {
                    result.Add(name);
                }
            }
            result.Sort(StringComparer.OrdinalIgnoreCase);
            return result;
        }

        internal void Enqueue(string line)
        {
            _queue.Enqueue(line);
            RunQueue();
        }

        internal string GetConfigPath(Scope scope, string fileName)
        {
            string folder;
            if (_configSearchFolders.TryGetValue(scope, out folder) || _configSearchFolders.TryGetValue(Scope.User, out folder))
            {
                return Path.Combine(folder, fileName);
            }
            return fileName;
        }

        private void RunQueue()
        {
            while (!_commandsQueueBusy && _queue.Count > 0)
            {
                Run(_queue.Dequeue());
            }
        }

        /// <summary>
        /// An unknown command is reported as a warning; a command that throws (missing or bad
        /// arguments) as an error.
        /// </summary>
        private void Run(string line)
        {
            var words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
            {
                return;
            }
            Action<string[]> command;
            if (!_commands.TryGetValue(words[0], out command))
            {
                CLI.Warning("Unknown command '{0}'", words[0]);
                return;
            }
            var args = new string[words.Length - 1];
            Array.Copy(words, 1, args, 0, args.Length);
            try
            {
                command(args);
            }
            catch (Exception e)
            {
                CLI.Error("Command '{0}' failed: {1}", line, e);
            }
        }
    }
}
