namespace CastleTypes
{
    /// <summary>
    /// A rank heroes reach by rating: the ratings from minRating up to maxRating, its name, the
    /// name of its group in the hero tables, its icon and tooltip.
    /// </summary>
    public class HeroRank
    {
        public string name;
        public string groupName;
        public string icon;
        public string tooltip;
        public float minRating;
        public float maxRating;
    }
}
