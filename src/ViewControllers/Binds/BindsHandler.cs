using System.Collections.Generic;
using System.IO;

namespace ViewControllers.Binds
{
    /// <summary>
    /// The keys bound to the game's commands. The shipped input file gives the commands and their
    /// default keys; the user's input file, in the folder shared with the battle program, keeps
    /// the keys he chose. A line of either file is a command and its keys joined by '+', or the
    /// command alone when no key is bound.
    /// </summary>
    public class BindsHandler
    {
        private const string InputFileName = "input.cfg";

        private readonly string _userFile;
        private readonly List<string> _commands = new List<string>();
        private readonly Dictionary<string, List<string>> _defaultKeys;
        private readonly Dictionary<string, List<string>> _userKeys;

        public BindsHandler(string inputConfigFolder, string sessionConfigFolder)
        {
            _userFile = sessionConfigFolder + InputFileName;
            _defaultKeys = Read(inputConfigFolder + InputFileName);
            _userKeys = Read(_userFile);
            _commands.AddRange(_defaultKeys.Keys);
            foreach (string command in _userKeys.Keys)
            {
                if (!_commands.Contains(command))
                    _commands.Add(command);
            }
        }

        /// <summary>
        /// The commands, in the order of the shipped file.
        /// </summary>
        public IList<string> Commands
        {
            get { return _commands; }
        }

        /// <summary>
        /// The keys bound to the command: the user's, or else the default ones.
        /// </summary>
        public List<string> GetKeys(string command)
        {
            List<string> keys;
            if (!_userKeys.TryGetValue(command, out keys) && !_defaultKeys.TryGetValue(command, out keys))
                keys = new List<string>();
            return new List<string>(keys);
        }

        /// <summary>
        /// Binds the keys to the command and writes the user's file; empty names (keys the
        /// screen has no name for) are left out.
        /// </summary>
        public void SetKeys(string command, List<string> keys)
        {
            _userKeys[command] = keys.FindAll(key => key.Length > 0);
            Write();
        }

        /// <summary>
        /// Returns every command to its default keys.
        /// </summary>
        public void Reset()
        {
            _userKeys.Clear();
            Write();
        }

        private static Dictionary<string, List<string>> Read(string path)
        {
            var binds = new Dictionary<string, List<string>>();
            if (!File.Exists(path))
                return binds;
            foreach (string line in File.ReadAllLines(path))
            {
                string[] parts = line.Split(new[] { ' ', '\t' }, System.StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length == 0)
                    continue;
                var keys = new List<string>();
                if (parts.Length > 1)
                    keys.AddRange(parts[1].Split('+'));
                binds[parts[0]] = keys;
            }
            return binds;
        }

        private void Write()
        {
            var lines = new List<string>();
            foreach (KeyValuePair<string, List<string>> bind in _userKeys)
            {
                lines.Add(bind.Value.Count == 0 ? bind.Key : bind.Key + " " + string.Join("+", bind.Value.ToArray()));
            }
            File.WriteAllLines(_userFile, lines.ToArray());
        }
    }
}
