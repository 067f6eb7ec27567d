using System;

namespace Lobby.GameServer
{
    /// <summary>
    /// A request the server refused or did not answer. A handler that deals with it calls Done, and
    /// then it is not reported as an unhandled error.
    /// </summary>
    public class OnErrorReceivedArgs : EventArgs
    {
        private readonly RequestUnit _requestUnit;
        private readonly int _errorCode;
        private readonly string _error;
        private bool _isDone;

        public OnErrorReceivedArgs(RequestUnit requestUnit, int errorCode, string error)
        {
            _requestUnit = requestUnit;
            _errorCode = errorCode;
            _error = error;
        }

        public RequestUnit RequestUnit
        {
            get { return _requestUnit; }
        }

        /// <summary>
        /// The server's error code, or an EC value when no proper answer came.
        /// </summary>
        public int ErrorCode
        {
            get { return _errorCode; }
        }

        public string Error
        {
            get { return _error; }
        }

        internal bool IsDone
        {
            get { return _isDone; }
        }

        public void Done()
        {
            _isDone = true;
        }
    }
}
