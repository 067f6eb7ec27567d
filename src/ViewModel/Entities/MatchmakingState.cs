/*
 * Matchmaking stages numbered by declaration order, with alias names sharing their stage's value.
 */
namespace ViewModel.Entities
{
    /// <summary>
    /// The stage of the matchmaking.
    /// </summary>
    public enum MatchmakingState
    {
        /// <summary>Not in matchmaking.</summary>
        None = 0,

        QueuingGlobal,
        Started = QueuingGlobal,
        InQueue = QueuingGlobal,

        /// <summary>
        /// An unvalued member takes the previous member's value plus one; the previous here is
        /// InQueue, which is 1, so QueuingLocal is 2, and counting on, ForcedBan is 11.
        /// </summary>
        QueuingLocal,
        Started2 = QueuingLocal,

        GameAcceptRequest,
        WaitAccept = GameAcceptRequest,

        ChooseTeamAcceptRequest,
        WaitAcceptForMap = ChooseTeamAcceptRequest,

        MatchmakingCompleted,
        ReconnectToSpectate = MatchmakingCompleted,

        HardWareBenchmark,

        SessionStarted,
        ReconnectToMatch = SessionStarted,

        GameAutoStart,
        SessionRegistrationInProgess,

        SessionLaunching,
        ReconnectSpectate = SessionLaunching,

        ForcedBan,

        WaitForSession,
        Cancelling = WaitForSession
    }
}
