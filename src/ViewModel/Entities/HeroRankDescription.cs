namespace ViewModel.Entities
{
    /// <summary>
    /// A hero rank: the rating range it covers and how it is shown.
    /// </summary>
    public class HeroRankDescription
    {
        /// <summary>
        /// The rank of a hero without rating.
        /// </summary>
        public static readonly HeroRankDescription Empty = new HeroRankDescription();

        public string Name { get; set; }

        public string GroupName { get; set; }

        public string Icon { get; set; }

        public string Tooltip { get; set; }

        public float MinRaitingInterval { get; set; }

        public float MaxRaitingInterval { get; set; }
    }
}
