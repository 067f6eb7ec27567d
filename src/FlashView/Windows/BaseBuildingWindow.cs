/*
 * Base class for windows tied to one building type that wires a BuildingEventHandler between the
 * buildings view model and the window. The constructor builds the upgrade block and tooltip
 * resolver before the handler, because the handler takes the block. Handler events update the
 * description text and then call the subclass hooks: OnBuildingChanged is required, and
 * OnBuildingProcessChanged is optional. Opening the window asks the handler to force a resource
 * collection.
 */
using Flash;
using FlashView.Controls;
using FlashView.Events;
using ViewModel;
using ViewModel.Entities.Buildings;
using ViewModel.Models;
using ViewModel.Utils;

namespace FlashView.Windows
{
    internal abstract class BaseBuildingWindow<TBuildingType> : NonTemplateBuildingWindow, IForceEventDispathcer where TBuildingType : Building
    {
        protected readonly BuildingsViewModel BuildingsViewModel;
        protected readonly LordViewModel LordViewModel;
        protected readonly TooltipResolver TooltipResolver;
        private readonly BuildingEventHandler<TBuildingType> _buildingHandler;

        protected abstract void OnBuildingChanged(TBuildingType building);

        protected BaseBuildingWindow(BuildingsViewModel buildingsViewModel, LordViewModel lordViewModel, bool autocollectResources)
        {
            LordViewModel = lordViewModel;
            BuildingsViewModel = buildingsViewModel;
            PnlBilding = new UpgradeBuildingBlock(lordViewModel);
            TooltipResolver = new TooltipResolver(LordViewModel);
	        // The window is passed twice: as the display object whose Visible flag gates
	        // collection, and as the dispatcher the handler sends CollectResourcesEvent through.
	        _buildingHandler = new BuildingEventHandler<TBuildingType>(PnlBilding, this, this, buildingsViewModel, autocollectResources);
            _buildingHandler.BuildingChanged += OnBldChangedInternal;
            _buildingHandler.ProcessChanged += OnBuildingProcessChanged;
        }

        /// <summary>
        /// Explicit interface implementation exposes DispatchEvent to the handler only through
        /// IForceEventDispathcer.
        /// </summary>
        void IForceEventDispathcer.ForceDispatchEvent<T>(T evt)
        {
            DispatchEvent(evt);
        }

        protected virtual void OnBuildingProcessChanged(TBuildingType building)
        {
        }

        private void OnBldChangedInternal(TBuildingType building)
        {
            // The description is cleared before the formatted text is set, and the subclass hook
            // runs last, after the description is in place.
            TxtDescription.Text = string.Empty;
            var desctext = GetBuildingDescription(building);
            TxtDescription.SetFormatedText(desctext);
            OnBuildingChanged(building);
        }

        protected virtual string GetBuildingDescription(TBuildingType building)
        {
            return TooltipResolver.ResolveBuilding(building, building.BuildingPlan.Description);
        }

        public override void OnOpened()
        {
            base.OnOpened();
            _buildingHandler.OnWindowOpened();
        }
    }
}
