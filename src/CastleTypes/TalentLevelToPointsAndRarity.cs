namespace CastleTypes
{
    /// <summary>
    /// Upgrade points a talent needs for each level and rarity.
    /// </summary>
    public class TalentLevelToPointsAndRarity
    {
    }
}
