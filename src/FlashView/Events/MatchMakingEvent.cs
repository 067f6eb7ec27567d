/*
 * Matchmaking UI events that share an abstract base storing whether the player accepted.
 * Subclasses add no data, so confirm, cancel and reconnect differ only by type.
 */
namespace FlashView.Events
{
    internal abstract class MatcmakingEvent : UiEvent
    {
        protected MatcmakingEvent(bool isAccept)
        {
            IsAccepted = isAccept;
        }

        public bool IsAccepted { get; private set; }
    }

    internal class MatchmakingConfirmEvent : MatcmakingEvent
    {
        public MatchmakingConfirmEvent(bool isAccept)
            : base(isAccept)
        {
        }
    }

    /// <summary>
    /// Cancel always reports IsAccepted as false.
    /// </summary>
    internal class MatchmakingCancelEvent : MatcmakingEvent
    {
        public MatchmakingCancelEvent() : base(false)
        {
        }
    }
    
    internal class MatchMakingReconnectEvent : MatcmakingEvent
    {
        public MatchMakingReconnectEvent(bool isAccept)
            : base(isAccept)
        {
        }
    }
}
