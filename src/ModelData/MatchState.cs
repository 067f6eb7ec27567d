namespace ModelData
{
    /// <summary>
    /// The matchmaking state the client shows the player.
    /// </summary>
    public enum MatchState
    {
        None,
        Unconfirmed,
        Found,
        PartyCame,
        WaitSessionConfirm,
        WaitSessionResult,
        InGame,
        WatchMatch,
        SessionComplete,
        SessionPveComplete,
        Canceled,
        MatchSessionError,
        Disbanded,
        SessionAcceptTimedOut,
        AnyPartyDeclined,
        PartyCameApart,
    }
}
