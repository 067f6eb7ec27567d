namespace CastleTypes
{
    /// <summary>
    /// A period of the premium account on sale: its type (0 short, 1 medium, 2 long), days and
    /// gold price.
    /// </summary>
    public class PremiumPeriod
    {
        public int type;
        public int days;
        public int cost;
    }
}
