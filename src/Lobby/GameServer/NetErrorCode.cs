namespace Lobby.GameServer
{
    /// <summary>
    /// Error codes of the server's answers that the client acts on.
    /// </summary>
    public enum NetErrorCode
    {
        NoActiveMatchmakingSessions = 30,
    }
}
