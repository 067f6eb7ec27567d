namespace Lobby.GameServer
{
    /// <summary>
    /// A request on its way: the request, the state it holds the client in and who waits for its
    /// answer.
    /// </summary>
    public class RequestUnit
    {
        private readonly Request _request;
        private readonly SynchronizationState _state;
        private readonly FullRequestResponseDelegate _callback;

        internal RequestUnit(Request request, SynchronizationState state, FullRequestResponseDelegate callback)
        {
            _request = request;
            _state = state;
            _callback = callback;
        }

        public Request Request
        {
            get { return _request; }
        }

        internal SynchronizationState State
        {
            get { return _state; }
        }

        internal FullRequestResponseDelegate Callback
        {
            get { return _callback; }
        }
    }
}
