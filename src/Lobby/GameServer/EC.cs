namespace Lobby.GameServer
{
    /// <summary>
    /// Error codes the client gives a request the server did not answer properly.
    /// </summary>
    public enum EC
    {
        NoConnectionToHost = -1,
        BadResponse = -2,
    }
}
