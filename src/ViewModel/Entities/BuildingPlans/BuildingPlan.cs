using System;
using ViewModel.Utils;

namespace ViewModel.Entities.BuildingPlans
{
    /// <summary>
    /// A building the lord can build (or has in his pocket), with its price and limits.
    /// </summary>
    public class BuildingPlan
    {
        /// <summary>
        /// The value of <see cref="MaxNumberOfBuildings"/> for a plan without a limit.
        /// </summary>
        public const int Unlimited = -1;

        private int _numberOfBuildings;
        private int _maxNumberOfBuildings = Unlimited;

        public BuildingPlan()
        {
            ResourcePrice = new ResourcePack();
        }

        /// <summary>
        /// Raised when the number of buildings of this plan (or its limit) changed.
        /// </summary>
        public event Action NumberOfBuildingsChanged;

        public int Id { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public string Image { get; set; }

        public string Tooltip { get; set; }

        /// <summary>
        /// The tooltip of the upgrade of a building of this plan.
        /// </summary>
        public string UpgradeTooltip { get; set; }

        public int Level { get; set; }

        /// <summary>
        /// The lord level the plan can be built from.
        /// </summary>
        public int LevelRequired { get; set; }

        public ResourcePack ResourcePrice { get; set; }

        public ConstructionTabType ConstructionTab { get; set; }

        public int NumberOfBuildings
        {
            get { return _numberOfBuildings; }
            set
            {
                if (_numberOfBuildings == value)
                    return;
                _numberOfBuildings = value;
                EventHelper.Invoke(NumberOfBuildingsChanged);
            }
        }

        /// <summary>
        /// How many buildings of the plan may stand; <see cref="Unlimited"/> for no limit.
        /// </summary>
        public int MaxNumberOfBuildings
        {
            get { return _maxNumberOfBuildings; }
            set
            {
                if (_maxNumberOfBuildings == value)
                    return;
                _maxNumberOfBuildings = value;
                EventHelper.Invoke(NumberOfBuildingsChanged);
            }
        }

        public bool IsLimitReached
        {
            get { return _maxNumberOfBuildings != Unlimited && _numberOfBuildings >= _maxNumberOfBuildings; }
        }
    }
}
