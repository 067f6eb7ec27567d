/*
 * UI events about other players: adding friends, marking favorites, ignoring and unignoring,
 * inviting to a party or an enemy party, answering join requests, kicking, and pending invites.
 * Players are named in different forms across them: a plain ID string, a Friend, an IRC ID with a
 * name, an IgnoredPlayer, a Player or a PendingInvite.
 */
namespace FlashView.Events.PlayersIvents
{
    using ViewModel.Entities;
    using ViewModel.Entities.Friends;

    internal class AddFriendEvent : UiEvent
    {
        public string PlayerId;

        public AddFriendEvent(string playerId)
        {
            PlayerId = playerId;
        }
    }

    /// <summary>
    /// Abstract base for favorite changes; adding and removing carry the same Friend and differ
    /// only by type.
    /// </summary>
    internal abstract class FavoriteFriendEvent : UiEvent
    {
        protected FavoriteFriendEvent(Friend player)
        {
            Player = player;
        }

        public Friend Player { get; private set; }
    }

    internal class RemoveFromFavoriteEvent : FavoriteFriendEvent
    {
        public RemoveFromFavoriteEvent(Friend player)
            : base(player)
        {
        }
    }

    internal class AddToFavoriteEvent : FavoriteFriendEvent
    {
        public AddToFavoriteEvent(Friend player)
            : base(player)
        {
        }
    }

    /// <summary>
    /// Names the player by IRC ID, with the display name carried alongside.
    /// </summary>
    internal class IgnorePlayerByIrcIdEvent : UiEvent
    {
        public string PlayerIrcId;
        public string PlayerName;

        public IgnorePlayerByIrcIdEvent(string playerIrcId, string playerName)
        {
            PlayerIrcId = playerIrcId;
            PlayerName = playerName;
        }
    }

    internal class RemoveIgnorEvent : UiEvent
    {
        public IgnoredPlayer IgnoredPlayer;

        public RemoveIgnorEvent(IgnoredPlayer ignoredPlayer)
        {
            IgnoredPlayer = ignoredPlayer;
        }
    }

    /// <summary>
    /// Each constructor fills only one way of naming the player, so handlers must check whether
    /// Player or PlayerIrcId is set.
    /// </summary>
    internal class InviteToPartyEvent : UiEvent
    {
        public InviteToPartyEvent(Player player)
        {
            Player = player;
        }

        /// <summary>
        /// Player is set to null explicitly, leaving PlayerIrcId as the only identifier.
        /// </summary>
        public InviteToPartyEvent(string playerIrcId)
        {
            Player = null;
            PlayerIrcId = playerIrcId;
        }

        public Player Player { get; private set; }
        public string PlayerIrcId { get; private set; }
    }

    internal class InviteToEnemyPartyEvent : UiEvent
    {
        public InviteToEnemyPartyEvent(Player player)
        {
            Player = player;
        }

        public Player Player { get; private set; }
    }

    /// <summary>
    /// Pairs a player with the yes or no answer to a party join.
    /// </summary>
    internal class PartyJoinResponseEvent : UiEvent
    {
        public PartyJoinResponseEvent(Player player, bool response)
        {
            Player = player;
            Response = response;
        }

        public bool Response { get; private set; }
        public Player Player { get; private set; }
    }

    internal class PartyKickEvent : UiEvent
    {
        public PartyKickEvent(Player user)
        {
            Player = user;
        }

        public Player Player { get; private set; }
    }

    /// <summary>
    /// Not abstract; the constructor's parameter, though named playerId, is the PendingInvite
    /// stored in Invite.
    /// </summary>
    internal class BasePendingInviteEvent : UiEvent
    {
        public BasePendingInviteEvent(PendingInvite playerId)
        {
            Invite = playerId;
        }

        public PendingInvite Invite { get; private set; }
    }
}
