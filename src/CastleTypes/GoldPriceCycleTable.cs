namespace CastleTypes
{
    /// <summary>
    /// Gold prices of skipping a production cycle: one gold for each started SecondsPerGold left.
    /// </summary>
    public class GoldPriceCycleTable
    {
        public int SecondsPerGold;
    }
}
