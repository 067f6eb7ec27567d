namespace ViewModel.Entities
{
    /// <summary>
    /// A party member's state.
    /// </summary>
    public enum MemberState
    {
        Pending = 0,
        Loading = 1,
        Matchmaking = 2,
        WaitingMatch = 3,

        ReadyToPlay = 4,
        Accepted = ReadyToPlay,

        Declined = 5
    }
}
