/*
 * Extends NotifiesList of buildings with one active building and a building mode, and re-raises
 * the active building's own notifications as this model's events, so views listen in one place.
 * Setting ActiveBuilding moves the subscriptions: handlers come off the old building before they
 * go onto the new one. When the new building is a ProcessBuilding, its TimeChanged is forwarded
 * too. BuildingMode raises BuildingModeChanged only when the value really changes.
 */
using System;
using ViewModel.Entities.BuildingPlans;
using ViewModel.Entities.Buildings;
using ViewModel.Utils;

namespace ViewModel.Models
{
    /// <summary>
    /// The buildings in the castle, the one the player works with and the building mode.
    /// </summary>
    public class BuildingsViewModel : NotifiesList<Building>
    {
        private Building _activeBuilding;
        private BuildingMode _buildingMode;

        public event Action ActiveBuildingChanged;

        /// <summary>
        /// Raised when a property of the active building changed.
        /// </summary>
        public event Action ActiveBuildingParamsChanged;

        /// <summary>
        /// Raised when the running time of the active building changed.
        /// </summary>
        public event Action ActiveBuildingProcessTimeChanged;

        public event Action BuildingModeChanged;

        public Building ActiveBuilding
        {
            get { return _activeBuilding; }
            set
            {
                // Assigning the same building again returns here, so no handler is added twice and
                // no event fires.
                if (_activeBuilding == value)
                    return;
                // The handlers must leave the old building first, or its later changes would still
                // raise this model's events.
                if (_activeBuilding != null)
                    Unsubscribe(_activeBuilding);
                _activeBuilding = value;
                if (_activeBuilding != null)
                {
                    _activeBuilding.Changed += OnActiveBuildingChanged;
                    var processBuilding = _activeBuilding as ProcessBuilding;
                    if (processBuilding != null)
                        processBuilding.TimeChanged += OnActiveBuildingTimeChanged;
                }
                // Raised also when the value becomes null, and only after the new subscriptions
                // are in place.
                EventHelper.Invoke(ActiveBuildingChanged);
            }
        }

        public BuildingMode BuildingMode
        {
            get { return _buildingMode; }
            set
            {
                if (_buildingMode == value)
                    return;
                _buildingMode = value;
                EventHelper.Invoke(BuildingModeChanged);
            }
        }

        /// <summary>
        /// The ProcessBuilding test must match the one in the setter, or a TimeChanged handler
        /// would stay attached.
        /// </summary>
        private void Unsubscribe(Building building)
        {
            building.Changed -= OnActiveBuildingChanged;
            var processBuilding = building as ProcessBuilding;
            if (processBuilding != null)
                processBuilding.TimeChanged -= OnActiveBuildingTimeChanged;
        }

        private void OnActiveBuildingChanged()
        {
            EventHelper.Invoke(ActiveBuildingParamsChanged);
        }

        private void OnActiveBuildingTimeChanged()
        {
            EventHelper.Invoke(ActiveBuildingProcessTimeChanged);
        }
    }
}
