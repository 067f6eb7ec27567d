/*
 * Passes a PendingInvite straight to the shared pending-invite event base without adding any
 * state.
 */
namespace FlashView.Events.PlayersIvents {
  using ViewModel.Entities.Friends;

  internal class IgnorePlayerByIdEvent : BasePendingInviteEvent {
    public IgnorePlayerByIdEvent(PendingInvite playerId)
      : base(playerId) {
    }
  }
}
