namespace ViewModel.Entities
{
    /// <summary>
    /// Where a player stands towards the lord's party.
    /// </summary>
    public enum PlayerPartyStatus
    {
        None = 0,
        NotInParty = None,

        /// <summary>Invited to the party; the answer is awaited.</summary>
        IsInvited = 1,
        Invitation = IsInvited,
        InviteSent = IsInvited,
        Pending = IsInvited,

        /// <summary>Invited to the enemy party; the answer is awaited.</summary>
        IsInvitedToEnemyParty = 2,
        Delivering = IsInvitedToEnemyParty,
        OutbiddingRequest = IsInvitedToEnemyParty,
        InvitationReceived = IsInvitedToEnemyParty,

        InParty = 3,
        Member = InParty
    }
}
