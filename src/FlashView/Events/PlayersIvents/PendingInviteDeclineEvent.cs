/*
 * Hands its PendingInvite on to BasePendingInviteEvent unchanged and adds nothing else.
 */
namespace FlashView.Events.PlayersIvents {
  using ViewModel.Entities.Friends;

  internal class PendingInviteDeclineEvent : BasePendingInviteEvent {
    public PendingInviteDeclineEvent(PendingInvite playerId)
      : base(playerId) {
    }
  }
}
