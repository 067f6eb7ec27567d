/*
 * Marketing behaviour for a first-buy offer, driven by the building plans widget. It finds
 * construction controls that hold a FirstBuyPlan outside the tower tab, prices the buy button from
 * them and highlights them when run. A successful run registers a StopMarketingEvent listener on
 * the game screen. Reset removes that listener and clears the highlights.
 */
namespace FlashView.Controls.Actions
{
	using FlashView.Controls.ContainersWidget.Constructions;
	using FlashView.Events;
	using FlashView.Screens;
	using FlashView.Windows.DialogStates;
	using System.Collections.Generic;
	using System.Linq;
	using ViewModel.Entities;
	using ViewModel.Entities.BuildingPlans;
	using ViewModel.Entities.MarketingEvents;

	internal class FirsBuyBehavior : MarketingEventBehavior
	{
		private readonly FirstBuyComparer _firstBuyComparer = new FirstBuyComparer();
		private readonly GameScreen _gameScreen;

        public FirsBuyBehavior(FirstBuyEvent firstBuyEvent, GameScreen gameScreen)
		{
			_gameScreen = gameScreen;
		}

		public override BuyButtonsStateType BuyButtonState
		{
			get
			{
				return BuyButtonsStateType.BuyButton;
			}
		}

		/// <summary>
		/// Returns the gold cost of the first non-tower FirstBuyPlan, scanning controls in
		/// container order, or 0 when there is none. Limits are not checked here.
		/// </summary>
		public override int GetBuyButtonPrice()
		{
			var price = 0;
			foreach (var constructControl in _gameScreen.ContainersWidget.BuildingPlansContainer.Items)
			{
				foreach (var plan in constructControl.Plans.OfType<FirstBuyPlan>())
				{
					if (plan.ConstructionTab == ConstructionTabType.Tower)
					{
						continue;
					}

					var resources = plan.ResourcePrice;

					price = resources.Gold;
					return price;
				}
			}

			return price;
		}

		protected override bool DoInternalAction()
		{
			// At extension level 0 an OK dialog is shown and the action fails without highlighting
			// anything.
			if (_gameScreen.ViewModels.BuildingPlans.ExtensionLevel == 0)
			{
				_gameScreen.ForceDispatchEvent(new ShowDialogEvent(new OkDialogState(UILocalization.TextResources.ExpandTerritoryToUseMarketingEvent), FlashView.WindowManager.WindowPriority.General));
				return false;
			}

			var items = GetActionItems();

			if (items.Count == 0)
				return false;

			// Switches to the buildings panel when another panel is shown.
			if (_gameScreen.ContainersWidget.ViewType != MainPanelType.Buildings)
			{
				_gameScreen.ForceDispatchEvent(new MainPanelEvent(MainPanelType.Buildings));
			}

			foreach (var constructControl in items)
			{
				_gameScreen.ContainersWidget.BuildingPlansContainer.Highlight(constructControl.Plans.First());
			}

            _gameScreen.AddEventListener<StopMarketingEvent>(ResetAction);

            return true;
        }

        private void ResetAction(StopMarketingEvent evt)
        {
            // Stops other listeners from also handling this stop event before the behaviour
            // resets.
            evt.StopPropagation();
            Reset();
        }

        protected override void Reset()
        {
            _gameScreen.RemoveEventListener<StopMarketingEvent>(ResetAction);
            _gameScreen.ContainersWidget.BuildingPlansContainer.ClearHighlight();

            base.Reset();
        }

        /// <summary>
        /// For each control, the first FirstBuyPlan found decides. A non-tower plan under its limit
        /// adds the control to freePlans, and a tower plan adds it to goldenPlans. A non-tower plan
        /// at its limit lets the loop try the next plan. Controls whose first plan Id matches a
        /// golden one are then removed. Example: a control with plans [tower, free] lands only in
        /// goldenPlans.
        /// </summary>
        private List<ConstructControl> GetActionItems()
		{
			var freePlans = new List<ConstructControl>();
			var goldenPlans = new List<ConstructControl>();

			foreach (var constructControl in _gameScreen.ContainersWidget.BuildingPlansContainer.Items)
			{
				foreach (var plan in constructControl.Plans.OfType<FirstBuyPlan>())
				{
					if (plan.ConstructionTab != ConstructionTabType.Tower && plan.IsLimitReached == false)
					{
						freePlans.Add(constructControl);
						break;
					}

					if (plan.ConstructionTab == ConstructionTabType.Tower)
					{
						goldenPlans.Add(constructControl);
						break;
					}
				}
			}

			return freePlans.Except(goldenPlans, _firstBuyComparer).ToList();
		}

        public override bool IsMarkettingEventActive()
        {
            return GetActionItems().Count != 0;
        }
	}
}
