/*
 * Handles dropping a friend player onto a friend building panel. The can-drop check always
 * accepts, so every rejection happens inside the drop handler. A friend already in the building, a
 * non-production building or a full one ends it silently, while an unfriendly player gets an OK
 * dialog. Otherwise two confirmation steps go to a ConditionalExecutor whose action dispatches
 * DropFriendToBuildingEvent.
 */
using System;
using System.Linq;
using Flash.Controls;
using FlashView.Controls;
using FlashView.Events;
using FlashView.Utils;
using FlashView.Windows;
using FlashView.Windows.DialogStates;
using ViewModel.Entities;
using ViewModel.Entities.Buildings;

namespace FlashView.DragNDrop
{
	internal class FriendPanelDragObject : DragObject
	{
		private readonly Player _player;

		/// <summary>
		/// When false, the drop shows the wrong-faction dialog instead of assigning the friend.
		/// </summary>
		private readonly bool _isFrendly;

		public FriendPanelDragObject(Player player, bool isFrendly, IDragIcon icon) : base(icon)
		{
			_player = player;
			_isFrendly = isFrendly;
            SetDropBehavior(delegate(FriendBuildingPanelDropContext c)
            {
                return true;
            }, delegate(FriendBuildingPanelDropContext c)
            {
                DropToFriendsBuildingPanel(c.EventDispathcer, c.Building);
            });
		}

		private void DropToFriendsBuildingPanel(IForceEventDispathcer eventDispathcer, Building building)
		{
			if (building.FriendsInBuilding.Any((Player player) => player == _player))
			{
				return;
			}
			if (!_isFrendly)
			{
				eventDispathcer.ForceDispatchEvent(new ShowDialogEvent(new OkDialogState(UILocalization.TextResources.ProductionBuildingWrongFriendFraction)));
				return;
			}
			ProductionBuilding productionBuilding = building as ProductionBuilding;
			// Full means the friend count equals MaxFriends: with MaxFriends 3 and three friends
			// placed, nothing happens.
			if (productionBuilding == null || productionBuilding.MaxFriends == productionBuilding.FriendsInBuilding.Count)
			{
				return;
			}
			Action action = delegate
			{
				eventDispathcer.ForceDispatchEvent(new DropFriendToBuildingEvent(building, _player));
			};
			ConditionalExecutor conditionalExecutor = new ConditionalExecutor(action);
            // Each condition answers through reportResult: at once with true when nothing would be
            // interrupted, otherwise by handing reportResult to a yes/no dialog so the user's
            // answer becomes the result.
            conditionalExecutor.AddCondition((delegate(Action<bool> reportResult)
            {
                if (!_player.IsWorking)
                {
                    reportResult(true);
                }
                else
                {
                    eventDispathcer.ForceDispatchEvent(new ShowDialogEvent(new YesNoDialogState(UILocalization.TextResources.ProductionBuildingPlayerIsWorkingInAnotherBuilding, reportResult)));
                }
            }));
            conditionalExecutor.AddCondition((delegate(Action<bool> reportResult)
            {
                // productionBuilding is captured here; the null case already returned above, so it
                // is non-null whenever this condition runs.
                if (!productionBuilding.IsWorking)
                {
                    reportResult(true);
                }
                else
                {
                    eventDispathcer.ForceDispatchEvent(new ShowDialogEvent(new YesNoDialogState(UILocalization.TextResources.ProductionPanelBuildingWorkWillBeStopped, reportResult)));
                }
            }));
            conditionalExecutor.Execute();
		}
	}
}
