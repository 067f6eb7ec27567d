namespace Lobby.GameServer
{
    /// <summary>
    /// Logs in with the client's own login and token.
    /// </summary>
    public class LoginRequest : Request
    {
        public LoginRequest(string login, string token, bool prettyJson)
            : base("Login", prettyJson)
        {
            Add("login", login);
            Add("token", token);
        }
    }
}
