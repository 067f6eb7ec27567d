namespace ViewModel.Entities
{
    /// <summary>
    /// What an upgrade of a talent would give: its level and experience now and after, and the
    /// price.
    /// </summary>
    public class TalentUpgradeInfo
    {
        public TalentUpgradeInfo()
        {
            UpgradePrice = new ResourcePack();
        }

        public int CurrentLevel { get; set; }

        public int NewLevel { get; set; }

        public bool NewLevelIsMax { get; set; }

        public int CurrentExperience { get; set; }

        /// <summary>
        /// The experience the consumed talents add.
        /// </summary>
        public int AdditionExperience { get; set; }

        /// <summary>
        /// The experience the current level starts at.
        /// </summary>
        public int MinCurrentLevelExperience { get; set; }

        /// <summary>
        /// The experience the next level starts at.
        /// </summary>
        public int MaxCurrentLevelExperience { get; set; }

        public ResourcePack UpgradePrice { get; set; }
    }
}
