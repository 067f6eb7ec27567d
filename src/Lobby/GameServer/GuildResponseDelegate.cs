namespace Lobby.GameServer
{
    /// <summary>
    /// Called with the answer to a guild request: null when the server accepted it, otherwise why
    /// not.
    /// </summary>
    public delegate void GuildResponseDelegate(OnErrorReceivedArgs errorArgs);
}
