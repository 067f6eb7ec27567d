/*
 * Turns buildings view-model notifications into typed events for one building type and
 * auto-collects finished production. Active-building and parameter changes refresh the upgrade
 * block and then raise both BuildingChanged and ProcessChanged; time ticks raise only
 * ProcessChanged, and only for process buildings. Notifications whose active building is not a
 * TBuildingType are ignored. Collection compares the current working state with a cached building
 * and state, so each finished cycle triggers a single collection; opening the window forces a
 * check.
 */
using System;
using UnityEngine;
using Unity.Components.SoundsManager;
using FlashView.Controls;
using FlashView.Events;
using FlashView.Utils;
using ViewModel.Entities.Buildings;
using ViewModel.Models;
using ViewModel.Utils;

namespace FlashView.Windows
{
    internal class BuildingEventHandler<TBuildingType> where TBuildingType : Building
    {
        private readonly BuildingsViewModel _buildingsViewModel;
        private readonly bool _autocollectResources;
        /// <summary>
        /// The last process building and state seen by TryCollectResources; they are used to detect
        /// a fresh transition into WaitingCollect.
        /// </summary>
        private ProcessBuilding _cachedBuilding;
        private WorkingState _cachedWorkingState;
        private readonly UpgradeBuildingBlock _buildingBlock;
        private readonly Flash.DisplayObject _windowObject;
        private readonly IForceEventDispathcer _dispathcer;

        public BuildingEventHandler(UpgradeBuildingBlock buildingBlock, Flash.DisplayObject windowObject, IForceEventDispathcer dispathcer, BuildingsViewModel buildingsViewModel, bool autocollectResources)
        {
            _buildingBlock = buildingBlock;
            _windowObject = windowObject;
            _dispathcer = dispathcer;
            _buildingsViewModel = buildingsViewModel;
            _autocollectResources = autocollectResources;
            
            _buildingsViewModel.ActiveBuildingChanged += UpdateActiveBuilding;
            // Parameter changes take the same path as a change of active building, including a
            // collection check.
            _buildingsViewModel.ActiveBuildingParamsChanged += UpdateActiveBuilding;
            _buildingsViewModel.ActiveBuildingProcessTimeChanged += UpdateActiveBuildingProcess;
        }
        public event Action<TBuildingType> BuildingChanged;
        public event Action<TBuildingType> ProcessChanged;


        private void UpdateActiveBuildingProcess()
        {
            var building = _buildingsViewModel.ActiveBuilding as TBuildingType;
            if (building == null || !(building is ProcessBuilding))
            {
                return;
            }
            EventHelper.Invoke(ProcessChanged, building);
        }

        private void UpdateActiveBuilding()
        {
            var building = _buildingsViewModel.ActiveBuilding as TBuildingType;
            if (building == null)
            {
                return;
            }
            _buildingBlock.SetBuilding(building);
            EventHelper.Invoke(BuildingChanged, building);
            EventHelper.Invoke(ProcessChanged, building);
            TryCollectResources(building, false);
        }

        private void TryCollectResources(TBuildingType building, bool forceCollect)
        {
            if(!_autocollectResources)
            {
                return;
            }
            var processBuilding = building as ProcessBuilding;
            // Nothing is collected or cached while the window is hidden.
            if (processBuilding == null || !_windowObject.Visible)
            {
                return;
            }
            var needCollect = processBuilding.WorkingState == WorkingState.WaitingCollect;
            if (!forceCollect)
            {
                // Without forcing, the building must have just changed state or identity, and the
                // previous state must not be Idle: Working then WaitingCollect collects, a
                // repeated WaitingCollect does not, and Idle straight to WaitingCollect does not.
                needCollect &= _cachedWorkingState != processBuilding.WorkingState || _cachedBuilding != processBuilding;
                needCollect &= _cachedWorkingState != WorkingState.Idle;
            }
            // The cache is updated whether or not a collection happens, so the next notification
            // compares against this one.
            _cachedBuilding = processBuilding;
            _cachedWorkingState = processBuilding.WorkingState;

            if (needCollect)
            {
                // Production sounds play before the collect event is dispatched through the owning
                // window.
                var sounds = SoundProvider.GetProductionSounds(building);
                foreach (var sound in sounds)
                {
                    Sound.PlayUI(sound);
                }
                _dispathcer.ForceDispatchEvent(new CollectResourcesEvent(processBuilding));
            }
        }

        public void OnWindowOpened()
        {
            var building = _buildingsViewModel.ActiveBuilding as TBuildingType;
            if (building == null)
            {
                return;
            }
            // Forced on open, so a building already waiting to be collected is collected as soon
            // as the window is shown.
            TryCollectResources(building, true);
        }
    }
}
