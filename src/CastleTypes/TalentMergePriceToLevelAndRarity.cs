namespace CastleTypes
{
    /// <summary>
    /// What merging talents costs by level and rarity.
    /// </summary>
    public class TalentMergePriceToLevelAndRarity
    {
    }
}
