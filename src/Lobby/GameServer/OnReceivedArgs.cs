using System;

namespace Lobby.GameServer
{
    /// <summary>
    /// An answer of the server: the request it answers.
    /// </summary>
    public class OnReceivedArgs : EventArgs
    {
        private readonly RequestUnit _requestUnit;

        public OnReceivedArgs(RequestUnit requestUnit)
        {
            _requestUnit = requestUnit;
        }

        public RequestUnit RequestUnit
        {
            get { return _requestUnit; }
        }
    }
}
