using System;
using System.Collections.Generic;
using ViewModel.Entities.BuildingPlans;
using ViewModel.Utils;

namespace ViewModel.Models
{
    /// <summary>
    /// The plans on the construction panel in the order of <see cref="CompareBuildingPlans"/>,
    /// the panel's tabs and the castle's territory level.
    /// </summary>
    public class BuildingPlansViewModel : OrderedCollection<BuildingPlan>
    {
        private int _extensionLevel;
        private IEnumerable<ConstructionTabsDescription> _tabs = new ConstructionTabsDescription[0];

        public BuildingPlansViewModel()
            : base(CompareBuildingPlans)
        {
        }

        public event Action ExtensionLevelChanged;

        public event Action TabsInitialized;

        /// <summary>
        /// The territory level of the castle; 0 before any expansion.
        /// </summary>
        public int ExtensionLevel
        {
            get { return _extensionLevel; }
            set
            {
                if (_extensionLevel == value)
                    return;
                _extensionLevel = value;
                EventHelper.Invoke(ExtensionLevelChanged);
            }
        }

        /// <summary>
        /// The tabs of the construction panel; setting them raises <see cref="TabsInitialized"/>.
        /// </summary>
        public IEnumerable<ConstructionTabsDescription> Tabs
        {
            get { return _tabs; }
            set
            {
                _tabs = value;
                EventHelper.Invoke(TabsInitialized);
            }
        }

        /// <summary>
        /// The plans available at a lower lord level first, then by name and level.
        /// </summary>
        public static int CompareBuildingPlans(BuildingPlan x, BuildingPlan y)
        {
            int result = x.LevelRequired.CompareTo(y.LevelRequired);
            if (result == 0)
                result = string.Compare(x.Name, y.Name, StringComparison.CurrentCulture);
            return result != 0 ? result : x.Level.CompareTo(y.Level);
        }
    }
}
