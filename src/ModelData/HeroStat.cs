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
        HitPoints,
        Health = HitPoints,
        Energy,
        Intellect,
        Stamina,
        Fortitude = Stamina,
        Endurance,
        Wil = Endurance
    }
}
