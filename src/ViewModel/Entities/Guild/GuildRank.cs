namespace ViewModel.Entities.Guild
{
    /// <summary>
    /// A guild member's rank; the higher, the more rights.
    /// </summary>
    public enum GuildRank
    {
        NewBie = 0,
        Member = 1,
        Officer = 2,

        Master = 3,
        GuildMaster = Master
    }
}
