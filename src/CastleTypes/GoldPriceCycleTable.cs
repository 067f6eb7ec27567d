namespace CastleTypes
{
    /// <summary>
    /// Gold prices of skipping a production cycle.
    /// </summary>
    public class GoldPriceCycleTable
    {
    }
}
