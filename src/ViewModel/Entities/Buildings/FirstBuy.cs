namespace ViewModel.Entities.Buildings
{
    /// <summary>
    /// The building of the first purchase and what it brings.
    /// </summary>
    public class FirstBuy : ProcessBuilding
    {
        private ResourcePack _productionBonus = new ResourcePack();
        private ResourcePack _premiumBonus = new ResourcePack();
        private int _libraryIncrement;
        private ResourcePack _warehouseIncrement = new ResourcePack();
        private string _petImage;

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
        /// The library places it adds.
        /// </summary>
        public int LibraryIncrement
        {
            get { return _libraryIncrement; }
            set { Set(ref _libraryIncrement, value); }
        }

        /// <summary>
        /// The warehouse room it adds.
        /// </summary>
        public ResourcePack WarehouseIncrement
        {
            get { return _warehouseIncrement; }
            set { Set(ref _warehouseIncrement, value); }
        }

        public string PetImage
        {
            get { return _petImage; }
            set { Set(ref _petImage, value); }
        }
    }
}
