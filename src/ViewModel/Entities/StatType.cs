namespace ViewModel.Entities
{
    /// <summary>
    /// A hero's stat.
    /// </summary>
    public enum StatType
    {
        /// <summary>No stat.</summary>
        None = 0,
        _Invalid = None,

        Strength,
        Agility,
        Dexterity,
        Luck,

        HitPoints,
        Health = HitPoints,

        Energy,
        Intellect,
        AttackSpeed,

        Stamina,
        Fortitude = Stamina,

        Endurance,
        Wil = Endurance,

        MoveSpeed,
        HealthAbsoluteRegeneration,
        EnergyAbsoluteRegeneration,

        LifeDrain,
        StealLifeFromAttacks = LifeDrain,

        EnergyDrain,

        /// <summary>Marks a stat whose talent bonuses do not add up: the largest one counts.</summary>
        MAX_IN_SET
    }
}
