namespace ViewModel.Entities
{
    /// <summary>
    /// What a chat channel is used for.
    /// </summary>
    public enum ChannelUsageType
    {
        GlobalChat = 0,
        PartyMembers = 1,
        SystemMessages = 2,
        PlayerIsSelectiveInPrivateMessages = 3,
        Console = 4
    }
}
