namespace ModelData
{
    /// <summary>
    /// A hero stat that stat points raise (ActionManager.IncreaseStat), named as the view's StatType.
    /// </summary>
    public enum HeroStat
    {
        Strength,
        Agility,
        Dexterity,
        Luck,
        HitPoints,
        AttackSpeed,
        Stamina,
        Endurance
    }
}
