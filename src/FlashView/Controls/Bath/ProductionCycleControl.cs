/*
 * Drives the production cycle panel of a production building: the crystal counter for custom
 * cycles, the price and produce icons, starting, and speed-up. Changes to the counter write a
 * crystal bonus into a custom cycle and dispatch SetCycleResourcesEvent. Starting goes through a
 * conditional step that asks for confirmation when friends in the building are working elsewhere.
 * ShowNextLevelState switches the shown price, produce amount and text to next-level values while
 * the upgrade button is hovered. SetModels supplies the tooltip resolver and the events model that
 * the tooltip and the refill dialog use.
 */
#region Using Directives

using System;
using System.Linq;
using Flash;
using FlashView.Events;
using FlashView.Events.Buildings;
using FlashView.Utils;
using FlashView.ViewEntities;
using FlashView.Windows.DialogStates;
using CydeRa;
using UILocalization;
using ViewModel;
using ViewModel.Entities;
using ViewModel.Entities.Buildings;
using ViewModel.Models;
using ViewModel.Utils;


#endregion

namespace FlashView.Controls.Bath
{
    internal class ProductionCycleControl :
        CycleControl<ProductionBuilding, ProductionCycle, CycleResourcesControl>
    {
        private TooltipResolver _tooltipResolver;
        private bool _isOverUpgradeButton;
        private EventsViewModel _events;

        protected override void Init()
        {
            base.Init();
            ResourcesCounter.Enabled = true;
            ResourcesCounter.ValueChanged += RaiseSetResourceEvent;
            // The counter is capped at 999.
            ResourcesCounter.Max = 999;
        }

        private void RaiseSetResourceEvent()
        {
            ProductionCycle cycle = ResourcesCounter.Cycle;
            if (CLI.DataAssert(cycle!=null, "SetCycleResourcesEvent not raised. Cycle is null in CycleResourcesControl."))
                return;
            // Only custom cycles accept a user-chosen bonus; it replaces the production bonus with
            // a crystal pack holding the counter value.
            if (cycle.IsCustom)
            {
                cycle.UIProductionBonus = new ResourcePack { Crystal = ResourcesCounter.Value };
                this.DispatchEvent(new SetCycleResourcesEvent(Building));
            }
        }

        protected override void OnMaximizedClick()
        {
            RaiseSetResourceEvent();
            // The value is clamped to the counter range. For example, with Min 10 and Max 999, an
            // available bonus of 1500 gives 999 and 5 gives 10.
            ResourcesCounter.Value = Math.Max(ResourcesCounter.Min,
                                              Math.Min(ResourcesCounter.Max,
                                                       ResourcesCounter.Cycle.MaxAvaliableProductionBonus));
        }

        protected override bool CanBeMaximized(ProductionCycle cycle)
        {
            // Maximizing is offered only for custom cycles that have a non-empty price.
            return !cycle.Price.IsEmpty && cycle.IsCustom;
        }

        protected override void UpdateCycleVisual(ProductionCycle cycle)
        {
            ResourcesCounter.Cycle = cycle;
            ShowCustomIncrementBlock(cycle.IsCustom);
        }

        protected override void UpdateWorkingState(bool isWorking, ProductionCycle cycle)
        {
            ResourcesCounter.SetChangableState(!isWorking);
            // The counter shows the first value of the production bonus, and its minimum follows
            // the cycle's MinCustomValue.
            ResourcesCounter.Value = cycle.ProductionBonus.GetFirstValue();
            ResourcesCounter.Min = cycle.MinCustomValue;
        }

        protected override StartProductionEvent CreateStartProductionEvent(ProductionCycle cycle)
        {
            StartProductionEvent startProdEvent = base.CreateStartProductionEvent(cycle);
            if (cycle.IsCustom)
            {
                // An invalid counter value yields null instead of a start event.
                if (ResourcesCounter.IsValueValid() == false)
                    return null;
                startProdEvent.CustomValue = ResourcesCounter.Value;
            }
            return startProdEvent;
        }

        protected override bool HasFreeSkips(ProductionCycle cycle)
        {
            // A skip counts as free only when it costs no gold, the base allows a free skip, and
            // the cycle can be skipped.
            return cycle.HurryUpPrice == 0 && base.HasFreeSkips(cycle) && cycle.CanBeSkipped;
        }

        protected override void GetProduceIconAndCount(ProductionCycle cycle, bool isActiveWorking,
                                                       LordViewModel lordViewModel, out ResourceIconType iconType,
                                                       out int resCount)
        {
            ResourcePackUtils.GetResourceIconAndPrice(
                _isOverUpgradeButton ? cycle.NextLevelProductionBonus : cycle.ProductionBonus, lordViewModel.Fraction,
                out iconType, out resCount);
        }

        protected override bool GetPriceIconAndCount(ProductionCycle cycle, bool isActiveWorking,
                                                     LordViewModel lordViewModel, out ResourceIconType iconType,
                                                     out int resCount)
        {
            // While the cycle runs, the shown price is the gold speed-up cost rather than the
            // start price.
            if (isActiveWorking)
                return ResourcePackUtils.GetResourceIconAndPrice(new ResourcePack { Gold = cycle.HurryUpPrice },
                                                                 lordViewModel.Fraction, out iconType, out resCount);

            return ResourcePackUtils.GetResourceIconAndPrice(_isOverUpgradeButton ? cycle.NextLevelPrice : cycle.Price,
                                                             lordViewModel.Fraction, out iconType, out resCount);
        }        


        protected override string GetResourceBounsText(int resCount, bool isPremium)
        {
            if (_isOverUpgradeButton)
                return string.Format(TextResources.ProductionCycleNextLevelProductText, resCount);
            return base.GetResourceBounsText(resCount, isPremium);
        }

        private void StartCycle(MouseButton mouseButton)
        {
            base.OnStartClick(mouseButton);
        }        

        protected override void OnStartClick(MouseButton mouseButton)
        {
            // The condition reports true at once when no friend in the building is working.
            // Otherwise it hands reportResult to a yes/no dialog, so the user's answer decides
            // whether StartCycle runs.
            ConditionalExecutor conditionalExecutor = new ConditionalExecutor(()=>StartCycle(mouseButton));
            conditionalExecutor.AddCondition(
                 (reportResult) =>
                     {
                         if (IsPlayersInBuildingsWorking())
                         {
                             this.DispatchEvent(new ShowDialogEvent(new YesNoDialogState(
                                 TextResources.ProductionBuildingPlayerIsWorkInAnotherBuildingWillBeStoped, reportResult),
                                 WindowManager.WindowPriority.Important));
                             return;
                         }
                         reportResult(true);
                     });
            conditionalExecutor.Execute();
        }

        protected override bool IsPremium(ProductionCycle cycle)
        {
            return !cycle.PremiumBonus.IsEmpty;
        }

        private bool IsPlayersInBuildingsWorking()
        {
            // Is false when there is no building.
            return Building != null && Building.FriendsInBuilding.Any(player => player.IsWorking);
        }

        public override void SetModels(LordViewModel lordViewModel, EventsViewModel events)
        {
            _events = events;
            _tooltipResolver = new TooltipResolver(lordViewModel);
            ResourcesCounter.SetLordViewModel(lordViewModel);
            base.SetModels(lordViewModel, events);
        }

        protected override string GetProduceResourceIconTooltip(ProductionCycle cycle, FractionType fractionType)
        {
            // A tooltip exists only for premium cycles, and only once SetModels has created the
            // resolver.
            if (!IsPremium(cycle) || _tooltipResolver == null)
                return string.Empty;

            ResourceIconType iconType;
            int resCount;
            ResourcePackUtils.GetResourceIconAndPrice(cycle.ProductionBonus, fractionType, out iconType,
                                                      out resCount);
            int premiumResCount;
            ResourcePackUtils.GetResourceIconAndPrice(cycle.PremiumBonus, fractionType, out iconType,
                                                      out premiumResCount);
            string text = _tooltipResolver.ResolveResourcePack(cycle.ProductionBonus,
                                                               TextResources.TooltipPremiumResourceProduce);
            // Splits the total bonus into a base part and a premium part. For example, a bonus of
            // 120 with a premium of 20 is shown as 100 and 20.
            return string.Format(text, resCount - premiumResCount, premiumResCount);
        }


        protected override bool IsEnoughResourcesForSkip(LordViewModel lordViewModel, ProductionCycle cycle)
        {
            return lordViewModel.Resources.Gold >= cycle.HurryUpPrice;
        }

        protected override bool CanBeHurryUpped(ProductionCycle cycle)
        {
            // A cycle can be hurried when it is skippable and either a free skip exists or the
            // skip has a gold price.
            return cycle.CanBeSkipped && (HasFreeSkips(cycle) || cycle.HurryUpPrice > 0);
        }

        protected override void OnSpeedUpClick(LordViewModel lordViewModel, ProductionCycle cycle)
        {
            // Because && binds tighter than ||, the refill dialog opens when the connection is
            // lost, or when gold is short and no free skip exists. For example, 5 gold against a
            // price of 10 with no free skip opens the dialog.
            if (lordViewModel.IsConnectionLost || lordViewModel.Resources.Gold < cycle.HurryUpPrice && HasFreeSkips(cycle)==false)
            {              
                RefillAccountDialogState refillAccountDialogState = new RefillAccountDialogState(cycle.HurryUpPrice, lordViewModel, _events, this);
                this.DispatchEvent(new ShowDialogEvent(refillAccountDialogState,WindowManager.WindowPriority.Important));
                return;
            }
            this.DispatchEvent(new HurryUpProductionEvent(Building));
        }

        public void ShowNextLevelState(bool isOver)
        {
            // Stores the hover state and redraws, so the icon and text overrides above take
            // effect.
            _isOverUpgradeButton = isOver;
            UpdateProductionCondition();
        }
    }
}
