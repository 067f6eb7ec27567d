namespace Lobby.GameServer
{
    /// <summary>
    /// Ends the session on the server.
    /// </summary>
    public class LogoutRequest : Request
    {
        public LogoutRequest(bool prettyJson)
            : base("Logout", prettyJson)
        {
        }
    }
}
