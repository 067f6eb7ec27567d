namespace CastleTypes
{
    /// <summary>
    /// The tooltip of a hero stat.
    /// </summary>
    public class StatTooltip
    {
        public string stat;
        public string tooltip;
    }
}
