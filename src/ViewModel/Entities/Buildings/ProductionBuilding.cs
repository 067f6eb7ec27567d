using System.Collections.Generic;

namespace ViewModel.Entities.Buildings
{
    /// <summary>
    /// A building that runs production cycles with friends working in it.
    /// </summary>
    public class ProductionBuilding : ProcessBuilding
    {
        private ProductionCycle _activeCycle;
        private int _maxFriends;
        private int _mdIndex;
        private int _uiIndex;

        public ProductionBuilding()
        {
            ProductionCycles = new List<ProductionCycle>();
        }

        /// <summary>
        /// The running cycle, or null.
        /// </summary>
        public ProductionCycle ActiveCycle
        {
            get { return _activeCycle; }
            set { Set(ref _activeCycle, value); }
        }

        public int MaxFriends
        {
            get { return _maxFriends; }
            set { Set(ref _maxFriends, value); }
        }

        /// <summary>
        /// Index data the production window orders the cycles by (with uiIndex).
        /// </summary>
        public int mdIndex
        {
            get { return _mdIndex; }
            set { Set(ref _mdIndex, value); }
        }

        /// <summary>
        /// Index data the production window orders the cycles by (with mdIndex).
        /// </summary>
        public int uiIndex
        {
            get { return _uiIndex; }
            set { Set(ref _uiIndex, value); }
        }

        public List<ProductionCycle> ProductionCycles { get; private set; }
    }
}
