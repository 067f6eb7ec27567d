/*
 * Holds a loading status text and calls the constructor's callback after every assignment, even
 * when the text is unchanged. With a null callback, assignments only store the text.
 */
using System;

namespace Lobby.UI.EntranceWindows
{
    public class LoadingStatus
    {
        private Action _statusChangeCallback;
        private string _statusText;

        public LoadingStatus(Action statusChangeCallback)
        {
            _statusChangeCallback = statusChangeCallback;
        }

        public string StatusText
        {
            get
            {
                return _statusText;
            }

            set
            {
                _statusText = value;
                if (_statusChangeCallback != null)
                {
                    _statusChangeCallback();
                }
            }
        }
    }
}
