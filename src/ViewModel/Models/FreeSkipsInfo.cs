using System;
using System.Collections.Generic;
using ViewModel.Entities.BuildingPlans;
using ViewModel.Utils;

namespace ViewModel.Models
{
    /// <summary>
    /// The free skips of production cycles the lord has, by building plan.
    /// </summary>
    public class FreeSkipsInfo
    {
        private readonly Dictionary<int, int> _skipsByPlan = new Dictionary<int, int>();

        public event Action Changed;

        /// <summary>
        /// The plan of the building that makes talents, or null.
        /// </summary>
        public BuildingPlan TalentsProductionPlan { get; set; }

        /// <summary>
        /// The plan of the building that makes crystals, or null.
        /// </summary>
        public BuildingPlan CrystalProductionPlan { get; set; }

        /// <summary>
        /// Sets the free skips the lord has in the buildings of the plan.
        /// </summary>
        public void SetFreeSkips(int planId, int skips)
        {
            _skipsByPlan[planId] = skips;
            EventHelper.Invoke(Changed);
        }

        public int GetFreeSkips(BuildingPlan plan)
        {
            int skips;
            return _skipsByPlan.TryGetValue(plan.Id, out skips) ? skips : 0;
        }
    }
}
