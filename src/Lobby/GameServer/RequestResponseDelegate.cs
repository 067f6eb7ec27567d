namespace Lobby.GameServer
{
    /// <summary>
    /// Called when the server has answered a request without error.
    /// </summary>
    public delegate void RequestResponseDelegate(OnReceivedArgs args);
}
