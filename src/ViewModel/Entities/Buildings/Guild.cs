namespace ViewModel.Entities.Buildings
{
    /// <summary>
    /// The guild's building in the castle.
    /// </summary>
    public class Guild : ProcessBuilding
    {
        private bool _isProcessing;
        private ResourcePack _productionBonus = new ResourcePack();
        private ResourcePack _premiumBonus = new ResourcePack();
        private bool _canUpgradeGuild;

        /// <summary>
        /// Whether a request about the guild is waiting for its answer.
        /// </summary>
        public bool IsProcessing
        {
            get { return _isProcessing; }
            set { Set(ref _isProcessing, value); }
        }

        public ResourcePack ProductionBonus
        {
            get { return _productionBonus; }
            set { Set(ref _productionBonus, value); }
        }

        /// <summary>
        /// What a premium account adds.
        /// </summary>
        public ResourcePack PremiumBonus
        {
            get { return _premiumBonus; }
            set { Set(ref _premiumBonus, value); }
        }
    
        /// <summary>
        /// Whether the guild's level lets the building be upgraded.
        /// </summary>
        public bool CanUpgradeGuild
        {
            get { return _canUpgradeGuild; }
            set { Set(ref _canUpgradeGuild, value); }
        }
    }
}
