namespace CastleTypes
{
    /// <summary>
    /// What the bath costs by hero level.
    /// </summary>
    public class BathPriceToHeroLevel
    {
    }
}
