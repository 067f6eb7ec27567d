namespace ViewModel.Entities
{
    /// <summary>
    /// A hero value worked out from the stats.
    /// </summary>
    public enum DerivativeStatType
    {
        Damage = 0,
        DamageMin = 1,
        APM = 2,
        CriticalChance = 3,
        Bash = 4,
        PhisicalDefence = 5,
        SpiritDefence = 6
    }
}
