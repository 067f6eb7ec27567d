namespace CastleTypes
{
    /// <summary>
    /// The chat channels.
    /// </summary>
    public enum EChatChannel
    {
        Global,
        Clan,
        Group,
        LFG,
    }
}
