/*
 * Carries a friend assigned to a building, and only defines a drop outside the panel. A
 * ProductionBuilding that is not working has the friend removed at once with a
 * DropFriendFromBuildingEvent. A working one first shows a yes/no warning, and the event is sent
 * only if the player agrees. Any other building type ignores the drop.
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

    internal class BuildingFriendDragObject : DragObject
    {
        private readonly Player _player;
        private readonly Building _building;

        public BuildingFriendDragObject(Player player, Building building, IDragIcon icon) : base(icon)
        {
            _building = building;
            _player = player;

            // The validator always allows the drop. The building is cast to ProductionBuilding on
            // each drop; the lambda uses the constructor argument, not the field.
            this.SetDropBehavior<DropOutsideContext>(
                c => true,
                c => this.DragOutsideProductionBuilding(c.EventDispathcer, building as ProductionBuilding));
        }

        private void DragOutsideProductionBuilding(IForceEventDispathcer eventDispathcer, ProductionBuilding productionBuilding)
        {
            // Not a ProductionBuilding, so the as-cast returned null and the drop does nothing.
            if (productionBuilding == null)
            {
                return;
            }

            if (!productionBuilding.IsWorking)
            {
                eventDispathcer.ForceDispatchEvent(new DropFriendFromBuildingEvent(_building, _player));
            }
            else
            {
                // Delays the removal until the yes action of the warning dialog runs; the friend
                // stays if the player declines.
                var warningDispatcher = new System.Action(() => eventDispathcer.ForceDispatchEvent(new DropFriendFromBuildingEvent(_building, _player)));
                eventDispathcer.ForceDispatchEvent(
                        new ShowDialogEvent(
                            new YesNoDialogState(TextResources.ProductionPanelFriendWorkWillBeStopped, warningDispatcher),
                            WindowPriority.Important));
            }
        }
    }
}
