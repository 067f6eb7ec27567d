/*
 * Keeps a capped message list per CLI channel and draws the lists as an in-game IMGUI console that
 * BackQuote or F11 opens and closes. The constructor adds a StandartGUIDrawer to a persistent
 * GameObject, passing it OnGUI and Update, and creates a list and unread counter for each channel
 * in CLI.Channels. OnMessage files each message under its channel and copies selected levels to
 * Unity's Debug log. OnGUI draws channel tabs, the active channel's messages coloured by level,
 * and a command line whose text goes to CLI.Execute, with arrow-key history and LeftAlt completion
 * from CLI.CommandsManager.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Unity.Components.DefaultUIWrappers;
using CydeRa.Log;

namespace CydeRa.Listeners
{
    public class ConsoleUnityUI : Listener
    {
        private class Message
        {
            private DateTime _time;
            private Level _level;
            private string _content;
            public DateTime Time { get {return _time; } }
            public Level Level { get {return _level; } }
            public string Content { get {return _content; } }
            
            public Message(string content, Level level, DateTime time)
            {
                _content = content;
                _level = level;
                _time = time;
            }
        }
        private int _maxMessages = 50;
        private bool _autoScroll = true;
        private Channel _activeChannel = CLI.GameChannel;
        private Dictionary<Channel, int> _channelsActivity = new Dictionary<Channel, int>();
        private Dictionary<Channel, List<Message>> _channelsContent = new Dictionary<Channel, List<Message>>();
        private bool _enabled;
        /// <summary>
        /// Mirror masks are flag sets: a level is copied to Unity's log when all its bits lie in
        /// the mask, so Error matches the first mask and Info matches none of the three.
        /// </summary>
        private Level _unityMirrorErrors = (Level.Assert | Level.DataAssert | Level.Error);
        private Level _unityMirrorWarnings = (Level.Warning);
        private Level _unityMirrorLog = (Level.Debug);
        private Vector2 _scrollPosition = Vector2.zero;

        /// <summary>
        /// Messages whose level is not listed here, such as Text, get no colour of their own.
        /// </summary>
        private Dictionary<Level, Color> _levelColors = new Dictionary<Level, Color>
        {
            { Level.Assert, Color.red},
            { Level.DataAssert, Color.red},
            { Level.Error, Color.red},
            { Level.Debug, Color.white},
            { Level.Warning, Color.yellow},
            { Level.Info, Color.green}
        };
        private string _commandLineContent= string.Empty;
        /// <summary>
        /// Set when the console opens, so that the next OnGUI pass focuses the command line once.
        /// </summary>
        private bool _stateChangedFlag;
        private List<String> _executableHistory = new List<string>();
        /// <summary>
        /// Kept one past the last entry after each submit, so the first UpArrow lands on the newest
        /// entry and the first DownArrow wraps to the oldest.
        /// </summary>
        private int _executableHistoryIndex;
        private List<string> _possibleCommands;
        private string _possibleSearchFragment = string.Empty;
        /// <summary>
        /// Is -1 right after a search, so the first GetNextCommand returns candidate 0.
        /// </summary>
        private int _cPossibleIndex;

        public int MaxMessages { get { return _maxMessages; } set { _maxMessages = value; } }

        /// <summary>
        /// Only channels in CLI.Channels at this point get a list and a counter; AddToChannel drops
        /// messages for channels added later.
        /// </summary>
        public ConsoleUnityUI(Level[] levels)
        {
            var go = new GameObject("___ConsoleUI");
            UnityEngine.Object.DontDestroyOnLoad(go);
            var sgd = go.AddComponent<StandartGUIDrawer>();
            sgd.Initialize(OnGUI, Update);
            _skin = Resources.Load("CydeRa/Skin") as GUISkin;

            foreach (var channel in CLI.Channels)
            {
            	_channelsActivity.Add(channel, 0);
            	_channelsContent.Add(channel, new List<Message>());
            }

            SetFilter(levels);            
        }
        
        protected override void OnMessage(Channel channel, int thread, Level level, DateTime time, string message)
        {
            AddToChannel(new Message(message, level, time), channel);
            if (channel == _activeChannel && _autoScroll)
            {
                // A y beyond the content pins the scroll view to its bottom on the next draw. This
                // happens only while the active channel is receiving and Auto Scroll is on.
                _scrollPosition.y = float.MaxValue;
            }
            if ((_unityMirrorErrors & level) == level)
            {
                Debug.LogError(String.Format("CLI {0}: {1}", level, message));
            }
            if ((_unityMirrorWarnings & level) == level)
            {
                Debug.LogWarning(String.Format("CLI {0}: {1}", level, message));
            }
            if ((_unityMirrorLog & level) == level)
            {
                Debug.Log(String.Format("CLI: {0}", message));
            }
            
        }

        private void AddToChannel(Message message, Channel channel)
        {
            if (!_channelsContent.ContainsKey(channel))
            {
                return;
            }
            // Unread counts grow only for background channels and are cleared when their tab is
            // clicked.
            if (_activeChannel != channel)
            {
            	_channelsActivity[channel]++;
            }
            List<Message> messages = _channelsContent[channel];
            // Trimming runs before the add, so a list settles at _maxMessages + 1. With the
            // default 50, a list of 51 drops its oldest entry to 50 and then grows back to 51.
            if (messages.Count > _maxMessages)
            {
                messages.RemoveRange(0,messages.Count - _maxMessages);
            }
    	    messages.Add(message);
    	}
    	
        public void Update()
        {
            if (!_enabled)
            {
                // Only opening is detected here; closing is read from the GUI key event in OnGUI.
                if (Input.GetKeyUp(KeyCode.BackQuote) || Input.GetKeyUp(KeyCode.F11))
                {
                    _enabled = true;
                    // Flash input is switched off while the console is open, and OnGUI switches it
                    // back on when the console closes.
                    Flash.FlashInput.Enabled = !_enabled;
                    _stateChangedFlag = _enabled;
                }
            }
            if (_enabled)
            {
                // Every frame the console is open, Unity input is reset so the game does not react
                // to keys typed into it.
                Input.ResetInputAxes();
            }
        }
        
        private void OnCommandLineTextManualChanged()
        {
            ResetPossibleCommands();
        }

        private void OnGUI()
        {
            if (!_enabled)
            {
                return;
            }
            if (Event.current.type == EventType.KeyUp && (Event.current.keyCode == KeyCode.BackQuote || Event.current.keyCode == KeyCode.F11))
            {
                _enabled = false;
                Flash.FlashInput.Enabled = !_enabled;
                _stateChangedFlag = _enabled;
                return;
            }

            GUI.skin = _skin;
            var originalColor = GUI.color;
            GUILayout.BeginHorizontal();

            foreach (var channel in _channelsContent)
            {
                if (channel.Key == _activeChannel)
                {
                    GUILayout.RepeatButton("[" + channel.Key.Name + "]");
                }
                else
                { 
                    var btnText = channel.Key.Name;
    	            if (_channelsActivity[channel.Key] != 0)
    	            {
    	            	btnText+=String.Format("({0})", _channelsActivity[channel.Key]);
    	            }
                    // RepeatButton reports true while held; the active tab's return value is
                    // ignored, so clicking that tab does nothing.
                    if (GUILayout.RepeatButton(btnText))
                    {
                        _activeChannel = channel.Key;
                        _channelsActivity[_activeChannel] = 0;
                    }
                }
    	    }
            _autoScroll = GUILayout.Toggle(_autoScroll, "Auto Scroll");
            GUILayout.EndHorizontal();

            // The area starts at y 18, under the tab row, and spans half the screen height for the
            // log and the command line.
            GUILayout.BeginArea(new Rect(0, 18, Screen.width, Screen.height/2));
            _scrollPosition = GUILayout.BeginScrollView(_scrollPosition);

            // Any exception while listing messages is swallowed, for instance a
            // KeyNotFoundException when the active channel has no list. EndScrollView and EndArea
            // then still pair with their Begin calls.
            try
            {
                for (int index = 0; index < _channelsContent[_activeChannel].Count; index++)
                {
                    var msg = _channelsContent[_activeChannel][index];
                    var color = originalColor;
                    if (_levelColors.TryGetValue(msg.Level, out color))
                    {
                        GUI.contentColor = color;
                    }
                    // Each line reads like [14:03:07.125]: text.
                    GUILayout.TextArea(String.Format("[{0}]: {1}", msg.Time.ToString("HH:mm:ss.fff"), msg.Content));
                    GUI.contentColor = originalColor;
                }
            }
            catch (Exception) {}

            GUILayout.EndScrollView();

            // Naming the field lets the FocusControl and GetNameOfFocusedControl calls below refer
            // to it.
            GUI.SetNextControlName("CommandLine");
            var prevValue = _commandLineContent;
            _commandLineContent = GUILayout.TextField(_commandLineContent);
            // Editing the text drops the completion list, so the next LeftAlt searches with the
            // new text.
            if (_commandLineContent != prevValue)
            {
                OnCommandLineTextManualChanged();
            }
            GUILayout.EndArea();
            
            if (_stateChangedFlag)
            {
                GUI.FocusControl("CommandLine");
                _stateChangedFlag = false;
            }
            
            if (Event.current != null && Event.current.isKey)
            {
                if (Event.current.keyCode == KeyCode.Return || Event.current.keyCode == KeyCode.KeypadEnter)
                {
                    // History keeps the text as typed, while CLI.Execute gets it trimmed; empty
                    // input only refocuses the field.
                    if (!string.IsNullOrEmpty(_commandLineContent))
                    {
                        GUI.FocusControl("CommandLine");
                        TryAddHistoryEntry(_commandLineContent);
                        var str = _commandLineContent.Trim();
                        CLI.Execute(str);                               
                        ResetCommandLineContent();
                    }
                    else
                    {
                        GUI.FocusControl("CommandLine");
                    }
                }
            }
            if (Event.current != null && 
                Event.current.isKey &&
                Event.current.keyCode == KeyCode.DownArrow &&
                GUI.GetNameOfFocusedControl() == "CommandLine" &&
                _executableHistory.Count>0)
            {
                // Both arrows wrap around the history. With three entries, DownArrow from index 2
                // goes to 0 and UpArrow from 0 goes to 2.
                _executableHistoryIndex = NextIndex(_executableHistoryIndex, _executableHistory.Count - 1);
                _commandLineContent = _executableHistory[_executableHistoryIndex];
            }
            if (Event.current != null &&
                Event.current.isKey &&
                Event.current.keyCode == KeyCode.UpArrow && 
                GUI.GetNameOfFocusedControl() == "CommandLine" &&
                _executableHistory.Count>0)
            {
                _executableHistoryIndex = PreviousIndex(_executableHistoryIndex, _executableHistory.Count - 1);
                _commandLineContent = _executableHistory[_executableHistoryIndex];
            }
            if (Event.current != null &&
                Event.current.isKey &&
                Event.current.keyCode == KeyCode.Escape &&
                GUI.GetNameOfFocusedControl() == "CommandLine")
            {
                // Escape restores the fragment typed before cycling through completions, then
                // clears the completion state.
                if (!string.IsNullOrEmpty(_possibleSearchFragment))
                {
                    _commandLineContent = _possibleSearchFragment;
                }
                ResetPossibleCommands();
            }
            if (Event.current != null &&
                Event.current.isKey &&
                Event.current.keyCode == KeyCode.LeftAlt &&
                GUI.GetNameOfFocusedControl() == "CommandLine")
            {
                // Each LeftAlt key event steps to the next command matching the fragment captured
                // by SearchPossibleCommands; an empty result leaves the text as it is.
                var cmd = GetNextCommand();
                if (!string.IsNullOrEmpty(cmd))
                {
                    _commandLineContent = cmd;
                }
            }
        }

        private void TryAddHistoryEntry(string val)
        {
            if (string.IsNullOrEmpty(val))
            {
                return;
            }
            // Duplicates are not stored again, but the index still moves one past the end.
            if (!_executableHistory.Contains(val))
            {
                _executableHistory.Add(val);
            }
            _executableHistoryIndex = _executableHistory.Count;
        }
        private void ResetCommandLineContent()
        {
            _commandLineContent = string.Empty;
            ResetPossibleCommands();
        }
        
        private void ResetPossibleCommands()
        {
            _possibleSearchFragment = string.Empty;
            _cPossibleIndex = 0;
            _possibleCommands = null;
        }
        
        private void SearchPossibleCommands()
        {
            // The candidate list is fetched once per fragment and reused until
            // ResetPossibleCommands clears it.
            if (_possibleCommands == null)
            {
                _possibleSearchFragment = _commandLineContent;
                _possibleCommands = CLI.CommandsManager.GetPossibleCommands(_possibleSearchFragment);
                _cPossibleIndex = -1;
            }
        }

        private int NextIndex(int cindex, int max)
        {
            var res = cindex + 1;
            if (res > max)
            {
                res = 0;
            }
            return res;
        }

        private int PreviousIndex(int cindex, int max)
        {
            var res = cindex - 1;
            if (res < 0)
            {
                res = max;
            }
            return res;
        }
        
        private string GetPreviousCommand()
        {
            var res = string.Empty;
            SearchPossibleCommands();
            if (_possibleCommands != null)
            {
                // After a fresh search the index is -1, so PreviousIndex(-1, n - 1) gives -2,
                // which wraps to n - 1, the last candidate.
                _cPossibleIndex = PreviousIndex(_cPossibleIndex, _possibleCommands.Count - 1);
                res = _possibleCommands[_cPossibleIndex];
            }
            return res;
        }

        private string GetNextCommand()
        {
            var res = string.Empty;
            SearchPossibleCommands();
            if (_possibleCommands != null)
            {
                _cPossibleIndex = NextIndex(_cPossibleIndex, _possibleCommands.Count - 1);
                res = _possibleCommands[_cPossibleIndex];
            }
            return res;
        }

        /// <summary>
        /// Loaded once in the constructor and applied to GUI.skin on every draw.
        /// </summary>
        private GUISkin _skin;
    }
}
