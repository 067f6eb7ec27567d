namespace ModelData
{
    /// <summary>
    /// How far the server has got with a matchmaking session (Match.Progress).
    /// </summary>
    public enum MatchProgress
    {
        Idle,
        Queueing,
        WaitStart,
        Generating,
        PartyCame,
        WaitSessionId,
        SessionIdCollected,
        WaitClient,
        Game,
        GameStarted,
        PvEndSession,
        PvPEndSession,
        PvXEndSession,
        Canceled,
        Disbanded,
        SessionAcceptTimedOut,
        AnyPartyDeclined,
        PartyLeaved,
    }
}
