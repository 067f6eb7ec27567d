using System.Collections.Generic;

namespace ViewModel.Entities.Buildings
{
    /// <summary>
    /// A cycle of the bath: the energy it gives back to heroes.
    /// </summary>
    public class BathCycle : Cycle
    {
        public BathCycle()
        {
            EnergyPerHero = new Dictionary<Hero, int>();
        }

        public int EnergyToGive { get; set; }

        /// <summary>
        /// The energy each hero in the bath gets from the cycle.
        /// </summary>
        public Dictionary<Hero, int> EnergyPerHero { get; private set; }
    }
}
