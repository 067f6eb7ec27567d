namespace CastleTypes
{
    /// <summary>
    /// A cycle a building runs: a production cycle, a bath cycle or a tavern quest.
    /// </summary>
    public class BuildingCycle
    {
        public string Caption;
        public string Description;
        public int Duration;
        public ResourceTable Price;
        public ResourceTable Production;

        /// <summary>
        /// A custom cycle produces as many units of Production as the player chooses, at least
        /// MinCustomValue, each at Price.
        /// </summary>
        public bool IsCustom;
        public int MinCustomValue;

        /// <summary>
        /// Energy a bath gives each hero, or a tavern quest takes from each.
        /// </summary>
        public int Energy;

        /// <summary>
        /// A tavern quest's stat (a StatType name) and the sum of it its heroes need for the reward.
        /// </summary>
        public string Stat;
        public int RequiredStat;

        /// <summary>
        /// Experience a tavern quest gives each hero whatever the stat.
        /// </summary>
        public int Experience;

        /// <summary>
        /// What a buff building adds to the stat of each hero of its role.
        /// </summary>
        public float StatBonus;
    }
}
