using System;

namespace Lobby.GameServer
{
    /// <summary>
    /// An error no handler dealt with, to be shown to the player; a fatal one ends the session.
    /// </summary>
    public class OnUnhandledErrorReceivedArgs : EventArgs
    {
        private readonly string _error;
        private readonly bool _isFatal;

        public OnUnhandledErrorReceivedArgs(string error, bool isFatal)
        {
            _error = error;
            _isFatal = isFatal;
        }

        public string Error
        {
            get { return _error; }
        }

        public bool IsFatal
        {
            get { return _isFatal; }
        }
    }
}
