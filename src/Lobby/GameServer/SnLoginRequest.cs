namespace Lobby.GameServer
{
    /// <summary>
    /// Logs in with the credentials a social network gave the launcher.
    /// </summary>
    public class SnLoginRequest : Request
    {
        public SnLoginRequest(string snId, string snUid, string token, string token2, string secret, bool prettyJson)
            : base("SnLogin", prettyJson)
        {
            Add("snid", snId);
            Add("snuid", snUid);
            Add("token", token);
            Add("token2", token2);
            Add("secret", secret);
        }
    }
}
