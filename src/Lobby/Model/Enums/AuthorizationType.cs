namespace Lobby.Model.Enums
{
    /// <summary>
    /// How the player logs in: through a social network, with a local login, or as a guest.
    /// </summary>
    public enum AuthorizationType
    {
        Local,
        Snetwork,
        Guest,
    }
}
