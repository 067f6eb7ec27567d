/*
 * Forwards its PendingInvite to BasePendingInviteEvent and adds no fields or behaviour of its own.
 */
namespace FlashView.Events.PlayersIvents {
  using ViewModel.Entities.Friends;

  internal class PendingInviteAcceptEvent : BasePendingInviteEvent {
    public PendingInviteAcceptEvent(PendingInvite playerId)
      : base(playerId) {
    }
  }
}
