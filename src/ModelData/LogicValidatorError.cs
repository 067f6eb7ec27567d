namespace ModelData
{
    /// <summary>
    /// Why the game's rules refuse an action; OK when they allow it.
    /// </summary>
    public enum LogicValidatorError
    {
        OK,
        NO_MONEY,
        MatchmakingSessionNotValid,
        MatchmakingSessionAccetTimedOut,
        MatchmakingAnyPartyDeclined,
        MatchmakingPartyCameApart,
        MatchmakingConfirmationTimedOut,
    }
}
