/*
 * Carries a hero assigned to a building, and only defines a drop outside the panel. Buildings that
 * are not HeroProcessBuilding ignore the drop. An idle process building releases the hero at once
 * with a DropHeroFromBuildingEvent. A working Bath asks with a yes/no warning before releasing. A
 * working Tavern either reports a reward waiting to be collected, without releasing the hero, or
 * asks whether to interrupt the busy hero. A working process building of any other type does
 * nothing.
 */
namespace FlashView.DragNDrop
{
    using Flash.Controls;
    using FlashView.Controls;
    using FlashView.Events;
    using FlashView.Windows;
    using FlashView.Windows.DialogStates;
    using FlashView.WindowManager;
    using UILocalization;
    using ViewModel;
    using ViewModel.Entities;
    using ViewModel.Entities.Buildings;

    internal class BuildingHeroDragObject : DragObject
    {
        private readonly Hero _hero;
        private readonly Building _building;

        public BuildingHeroDragObject(Hero hero, Building building, IDragIcon icon)
            : base(icon)
        {
            _hero = hero;
            _building = building;

            // Always allowed; the building is cast on each drop.
            this.SetDropBehavior<DropOutsideContext>(
                c => true,
                c => this.DragOutsideBath(c.EventDispathcer, _building as HeroProcessBuilding));
        }

        private void DragOutsideBath(IForceEventDispathcer eventDispathcer, HeroProcessBuilding processBuilding)
        {
            if (processBuilding == null)
            {
                return;
            }

            // When the building is idle, the hero is released without a prompt.
            if (!processBuilding.IsWorking)
            {
                eventDispathcer.ForceDispatchEvent(new DropHeroFromBuildingEvent(_building, _hero));
                return;
            }

            // Shared by both yes/no dialogs below, so release happens only when the player agrees.
            System.Action warningDispatcher = () =>
                    {
                        eventDispathcer.ForceDispatchEvent(new DropHeroFromBuildingEvent(_building, _hero));
                    };

            // A working Bath warns that the hero's rest will stop.
            if (processBuilding is Bath)
            {
                eventDispathcer.ForceDispatchEvent(
                        new ShowDialogEvent(
                            new YesNoDialogState(TextResources.ProductionPanelHeroRestWillBeStopped, warningDispatcher),
                            WindowPriority.Important));
            }

            if (processBuilding is Tavern)
            {
                // When the tavern task has succeeded, only an OK notice naming the building is
                // shown and the hero stays. The return skips the busy-hero prompt.
                if (processBuilding.WorkingState == WorkingState.Success)
                {
                    eventDispathcer.ForceDispatchEvent(
                        new ShowDialogEvent(
                            new OkDialogState(string.Format(TextResources.HeroPanelHeroWaitingToCollectRewardInTavern, processBuilding.BuildingPlan.Name)),
                            WindowPriority.Important));
                    return;
                }

                // Any other working tavern state asks, naming the hero, whether to take them out.
                eventDispathcer.ForceDispatchEvent(
                        new ShowDialogEvent(
                            new YesNoDialogState(
                                string.Format(TextResources.HeroPanelDragObjectHeroIsBusyInTavern, _hero.Name),
                                warningDispatcher),
                            WindowPriority.Important));
            }
        }
    }
}
