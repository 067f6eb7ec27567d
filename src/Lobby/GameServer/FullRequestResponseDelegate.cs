namespace Lobby.GameServer
{
    /// <summary>
    /// Called with the answer to a request; errorArgs is null unless the server refused it or did
    /// not answer.
    /// </summary>
    public delegate void FullRequestResponseDelegate(OnReceivedArgs args, OnErrorReceivedArgs errorArgs);
}
