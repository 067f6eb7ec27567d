namespace ViewModel.Models
{
    /// <summary>
    /// How loaded the matchmaking server is.
    /// </summary>
    public enum MatchmakingServerState
    {
        None = 0,
        Yellow = 1,
        Red = 2
    }
}
