namespace ViewModel.Entities
{
    /// <summary>
    /// A talent's rarity; the higher, the rarer.
    /// </summary>
    public enum TalentRarity
    {
        /// <summary>A class talent: bound to its hero class.</summary>
        None = 0,
        UNKNOWN = None,
        ClassTalent = None,

        Ordinary = 1,
        Good = 2,

        Epic = 3,
        EpicTalent = Epic,

        Magnificent = 4,

        Exclusive = 5,
        Rarity5 = Exclusive,
        HeroTalent = Exclusive
    }
}
