/*
 * UI events for guild actions: changing a member's rank, creating, renaming or destroying a guild,
 * moving talents to and from the bank, handling invites, removing members, and setting the master
 * or the message of the day. Events aimed at one member derive from GuildMemberEvent and add no
 * data, so the class alone names the action. Name, talent, nick and message payloads have public
 * setters, while invite and player payloads are set only in the constructor.
 */
namespace FlashView.Events.Guild
{
    using ViewModel.Entities;
    using ViewModel.Entities.Guild;

    /// <summary>
    /// The direction of the rank change lies only in the type; the member comes from the base.
    /// </summary>
    internal class IncreaseGuildRankEvent : GuildMemberEvent
    {
        public IncreaseGuildRankEvent(GuildMember member) : base(member)
        {
        }
    }

    internal class DecreaseGuildRankEvent : GuildMemberEvent
    {
        public DecreaseGuildRankEvent(GuildMember member) : base(member)
        {
        }
    }

    /// <summary>
    /// Carries the same short and full name pair as RenameGuildEvent, but as a separate type.
    /// </summary>
    internal class CreateGuildEvent : UiEvent
    {
        public CreateGuildEvent(string shortName, string fullName)
        {
            ShortName = shortName;
            FullName = fullName;
        }

        public string ShortName { get; set; }
        public string FullName { get; set; }
    }

    internal class DestroyGuildEvent : UiEvent
    {
    }

    /// <summary>
    /// The bank place and take events each carry one talent; only the type gives the direction.
    /// </summary>
    internal class PlaceToBankTalentEvent : UiEvent
    {
        public PlaceToBankTalentEvent(Talent talent)
        {
            Talent = talent;
        }

        public Talent Talent { get; set; }
    }

    internal class TakeFromBankTalentEvent : UiEvent
    {
        public TakeFromBankTalentEvent(Talent talent)
        {
            Talent = talent;
        }

        public Talent Talent { get; set; }
    }

    /// <summary>
    /// Accept, decline and ignore each carry the same invite and differ only by type.
    /// </summary>
    internal class AcceptGuildInviteEvent : UiEvent
    {
        public AcceptGuildInviteEvent(GuildInvite invite)
        {
            Invite = invite;
        }

        public GuildInvite Invite { get; private set; }
    }

    internal class DeclineGuildInviteEvent : UiEvent
    {
        public DeclineGuildInviteEvent(GuildInvite invite)
        {
            Invite = invite;
        }

        public GuildInvite Invite { get; private set; }
    }

    internal class IgnoreGuildInviteEvent : UiEvent
    {
        public IgnoreGuildInviteEvent(GuildInvite invite)
        {
            Invite = invite;
        }

        public GuildInvite Invite { get; private set; }
    }

    /// <summary>
    /// Base for events aimed at one member; it is not abstract and has a public constructor.
    /// </summary>
    internal class GuildMemberEvent : UiEvent
    {
        public GuildMemberEvent(GuildMember member)
        {
            Member = member;
        }

        public GuildMember Member { get; set; }
    }

    /// <summary>
    /// Invites by a nickname string, whereas InviteToGuildEvent carries a Player object.
    /// </summary>
    internal class InviteToGuildByNickEvent : UiEvent
    {
        public InviteToGuildByNickEvent(string nick)
        {
            Nick = nick;
        }

        public string Nick { get; set; }
    }

    internal class InviteToGuildEvent : UiEvent
    {
        public InviteToGuildEvent(Player player)
        {
            Player = player;
        }

        public Player Player { get; private set; }
    }

    internal class QuitGuildEvent : UiEvent
    {
    }

    internal class RemoveGuildMemberEvent : GuildMemberEvent
    {
        public RemoveGuildMemberEvent(GuildMember member) : base(member)
        {
        }
    }

    internal class RenameGuildEvent : UiEvent
    {
        public RenameGuildEvent(string shortName, string fullName)
        {
            ShortName = shortName;
            FullName = fullName;
        }

        public string ShortName { get; set; }
        public string FullName { get; set; }
    }

    internal class SetGuildMasterEvent : GuildMemberEvent
    {
        public SetGuildMasterEvent(GuildMember member) : base(member)
        {
        }
    }

    /// <summary>
    /// Carries the new text; no length or emptiness check is made here.
    /// </summary>
    internal class SetMessageOfTheDayEvent : UiEvent
    {
        public SetMessageOfTheDayEvent(string newMessage)
        {
            NewMessage = newMessage;
        }

        public string NewMessage { get; set; }
    }
}
