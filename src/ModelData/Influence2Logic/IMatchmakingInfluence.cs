/*
 * Declares the matchmaking actions the interface sends, from starting a session to confirming,
 * pinging or cancelling it.
 */
using CastleTypes;

namespace ModelData.Influence2Logic
{
    /// <summary>
    /// The interface's actions on matchmaking.
    /// </summary>
    public interface IMatchmakingInfluence
    {
        void StartSession(AdvMapDescription mapDesc, Hero hero, bool playWithBots);
        void StartMathcmakingWithParty();
        void OnMatchmakingConfirmed(bool wantToPlay);
        void PingMatchmaking();
        void CancelMatchmaking();
        void OnMatchmakingReconnect(bool accept);
        void SetManoeuvre(bool manoeuvre);
    }
}
