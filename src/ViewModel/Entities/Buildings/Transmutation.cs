using System.Collections.Generic;

namespace ViewModel.Entities.Buildings
{
    /// <summary>
    /// The transmutation: crystals put in turn into talents.
    /// </summary>
    public class Transmutation : ProcessBuilding
    {
        private int _slotsCount;
        private int _fIlledSlotsCount;
        private int _lastCycleCrystalCount;
        private int _uICrystalCount;
        private int _silverPrice;

        public Transmutation()
        {
            CraftedTalents = new List<Talent>();
        }

        /// <summary>
        /// How many crystals fit in.
        /// </summary>
        public int SlotsCount
        {
            get { return _slotsCount; }
            set { Set(ref _slotsCount, value); }
        }

        /// <summary>
        /// How many crystals are in.
        /// </summary>
        public int FIlledSlotsCount
        {
            get { return _fIlledSlotsCount; }
            set { Set(ref _fIlledSlotsCount, value); }
        }

        /// <summary>
        /// How many crystals the last cycle used.
        /// </summary>
        public int LastCycleCrystalCount
        {
            get { return _lastCycleCrystalCount; }
            set { Set(ref _lastCycleCrystalCount, value); }
        }

        /// <summary>
        /// How many crystals the player chose to put in; shown once the building is filled again.
        /// </summary>
        public int UICrystalCount
        {
            get { return _uICrystalCount; }
            set { _uICrystalCount = value; }
        }

        /// <summary>
        /// What starting a cycle costs.
        /// </summary>
        public int SilverPrice
        {
            get { return _silverPrice; }
            set { Set(ref _silverPrice, value); }
        }

        /// <summary>
        /// The talents the cycle made.
        /// </summary>
        public List<Talent> CraftedTalents { get; private set; }
    }
}
