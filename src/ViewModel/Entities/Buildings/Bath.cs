using System.Collections.Generic;

namespace ViewModel.Entities.Buildings
{
    /// <summary>
    /// The bath: heroes get their energy back in it.
    /// </summary>
    public class Bath : HeroProcessBuilding
    {
        private BathCycle _activeCycle;

        public Bath()
        {
            BathCycles = new List<BathCycle>();
        }

        /// <summary>
        /// The running cycle, or null.
        /// </summary>
        public BathCycle ActiveCycle
        {
            get { return _activeCycle; }
            set { Set(ref _activeCycle, value); }
        }

        public List<BathCycle> BathCycles { get; private set; }
    }
}
