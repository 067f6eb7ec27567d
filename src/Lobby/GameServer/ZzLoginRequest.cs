namespace Lobby.GameServer
{
    /// <summary>
    /// Logs a guest in: no credentials, only the gender the guest plays.
    /// </summary>
    public class ZzLoginRequest : Request
    {
        public ZzLoginRequest(string gender, bool prettyJson)
            : base("ZzLogin", prettyJson)
        {
            Add("gender", gender);
        }
    }
}
