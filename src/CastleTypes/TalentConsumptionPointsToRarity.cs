namespace CastleTypes
{
    /// <summary>
    /// Upgrade points a consumed talent gives by rarity.
    /// </summary>
    public class TalentConsumptionPointsToRarity
    {
    }
}
