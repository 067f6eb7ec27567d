/*
 * Handles dropping a hero onto a hero building panel. A hero already in the building ends the
 * drop. Otherwise a ConditionalExecutor is loaded with checks in order: a matchmaking block for
 * any building, then bath checks when the bath has a free slot, then tavern checks. Its action
 * dispatches DropHeroToBuildingEvent. Checks that forbid the move show an OK dialog whose callback
 * reports false, and ones the user may accept hand reportResult to a yes/no dialog.
 */
using System;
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
	internal class HeroPanelDragObject : DragObject
	{
		private readonly Hero _hero;

		public HeroPanelDragObject(Hero hero, IDragIcon icon)
			: base(icon)
		{
			_hero = hero;
            SetDropBehavior(delegate(HeroBuildingPanelDropContext c)
            {
                return true;
            }, delegate(HeroBuildingPanelDropContext c)
            {
                DropToHeroBuildingPanel(c.EventDispathcer, c.Building);
            });
		}

		public void DropToHeroBuildingPanel(IForceEventDispathcer eventDispathcer, Building building)
		{
			// Membership is tested with == against each hero already placed; a match means no
			// event and no dialog.
			foreach (Hero item in building.HeroesInBuilding)
			{
				if (item == _hero)
				{
					return;
				}
			}
			// Taken once before any condition runs, so the bath and tavern checks all see the
			// hero's tavern state from the moment of the drop.
			bool heroIsBusyInTavern = _hero.BusyInBuilding is Tavern;
			Action action = delegate
			{
				eventDispathcer.ForceDispatchEvent(new DropHeroToBuildingEvent(building, _hero));
			};
			ConditionalExecutor conditionalExecutor = new ConditionalExecutor(action);
			conditionalExecutor.AddCondition(delegate(Action<bool> reportResult)
			{
				if (_hero.InMatchmaking)
				{
					eventDispathcer.ForceDispatchEvent(new ShowDialogEvent(new OkDialogState(string.Format(UILocalization.TextResources.HeroPanelDragObjectCantDrag, _hero.Name), delegate
					{
						reportResult(false);
					})));
				}
				else
				{
					reportResult(true);
				}
			});
			Bath bath = building as Bath;
			// With MaxHeroes 4 and 4 heroes inside, no bath checks are added and only the
			// matchmaking check runs.
			if (bath != null && bath.MaxHeroes != bath.HeroesInBuilding.Count)
			{
				conditionalExecutor.AddCondition(delegate(Action<bool> reportResult)
				{
					if (heroIsBusyInTavern)
					{
						Tavern tavern2 = _hero.BusyInBuilding as Tavern;
						// A hero whose tavern quest has finished is refused with an OK dialog
						// rather than offered a yes/no choice.
						if (tavern2.WorkingState == WorkingState.Finished)
						{
							eventDispathcer.ForceDispatchEvent(new ShowDialogEvent(new OkDialogState(string.Format(UILocalization.TextResources.HeroPanelHeroWaitingToCollectRewardInTavern, tavern2.BuildingPlan.Name), delegate
							{
								reportResult(false);
							})));
						}
						else
						{
							eventDispathcer.ForceDispatchEvent(new ShowDialogEvent(new YesNoDialogState(string.Format(UILocalization.TextResources.HeroPanelDragObjectHeroIsBusyInTavern, _hero.Name), reportResult)));
						}
					}
					else
					{
						reportResult(true);
					}
				});
				conditionalExecutor.AddCondition(delegate(Action<bool> reportResult)
				{
					if (!bath.IsWorking)
					{
						reportResult(true);
					}
					else
					{
						eventDispathcer.ForceDispatchEvent(new ShowDialogEvent(new YesNoDialogState(UILocalization.TextResources.ProductionPanelHeroesRestWillBeStopped, reportResult)));
					}
				});
			}
			Tavern tavern = building as Tavern;
			if (tavern != null)
			{
				conditionalExecutor.AddCondition(delegate(Action<bool> reportResult)
				{
					if (_hero.InParty)
					{
						eventDispathcer.ForceDispatchEvent(new ShowDialogEvent(new OkDialogState(string.Format(UILocalization.TextResources.HeroPanelDragObjectCantDrag, _hero.Name), delegate
						{
							reportResult(false);
						})));
					}
					else
					{
						reportResult(true);
					}
				});
				conditionalExecutor.AddCondition(delegate(Action<bool> reportResult)
				{
					// A hero busy in a non-tavern building gets the rest-will-stop prompt, while
					// heroes busy in a tavern pass here.
					if (_hero.IsBusyInBuilding && !heroIsBusyInTavern)
					{
						eventDispathcer.ForceDispatchEvent(new ShowDialogEvent(new YesNoDialogState(UILocalization.TextResources.ProductionPanelHeroesRestWillBeStopped, reportResult)));
					}
					else
					{
						reportResult(true);
					}
				});
				conditionalExecutor.AddCondition(delegate(Action<bool> reportResult)
				{
					if (tavern.WorkingState == WorkingState.Finished)
					{
						eventDispathcer.ForceDispatchEvent(new ShowDialogEvent(new OkDialogState(UILocalization.TextResources.TavernWindowCantAddNewHeroesCollectReward, delegate
						{
							reportResult(false);
						})));
					}
					else
					{
						reportResult(true);
					}
				});
				conditionalExecutor.AddCondition(delegate(Action<bool> reportResult)
				{
					// No prompt when the tavern is idle and not finished, or already full. A
					// working tavern with 2 of 4 heroes asks whether the quest may stop, while 4
					// of 4 passes. The finished case was already refused above.
					if (!tavern.IsWorking && tavern.WorkingState != WorkingState.Finished || tavern.MaxHeroes == tavern.HeroesInBuilding.Count)
					{
						reportResult(true);
					}
					else
					{
						eventDispathcer.ForceDispatchEvent(new ShowDialogEvent(new YesNoDialogState(UILocalization.TextResources.TavernWindowHeroesQuestWillBeStopped, reportResult)));
					}
				});
			}
			conditionalExecutor.Execute();
		}
	}
}
