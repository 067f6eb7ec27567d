/*
 * Handles dragging a talent out of the player's library. On top of TalentDragObject's targets, it
 * feeds the talent to upgrade containers and receivers and donates it to the guild bank after a
 * yes/no prompt. The talent-set check runs a chain of rules, each writing its reason to the
 * context's Error and refusing on the first failure. The drop dispatches
 * DropLibrary2TalentSetEvent, first asking about soulbinding when the talent is above epic rarity
 * or already bound to a hero.
 */
using System;
using System.Linq;
using Flash.Controls;
using FlashView.Events;
using FlashView.Events.Guild;
using FlashView.Utils;
using IForceEventDispathcer = FlashView.Controls.IForceEventDispathcer;
using FlashView.Windows.DialogStates;
using CydeRa;
using ViewModel.Entities;
using ViewModel.Utils;

namespace FlashView.DragNDrop
{
	internal class LibraryDragObject : TalentDragObject
	{
		public LibraryDragObject(Talent talent, IDragIcon icon) : base(talent, icon)
		{
			SetDropBehavior(delegate(UpgradeTalentDropContext c)
			{
				c.Container.AddTalentToConsumables(talent);
			});
			SetDropBehavior(delegate(UpgradeableDropContext c)
			{
				c.Receiver.SetTalentToUpgrade(talent);
			});
			SetDropBehavior<GuildBankDropContext>(CanDropToBank, DropToBank);
		}

		protected override bool CanBeDroppedToTalentSet(TalentSetDropContext dropContext)
		{
			Hero owner = dropContext.Owner;
			if (!base.CanBeDroppedToTalentSet(dropContext))
			{
				// The base check only compares levels, but an unhired owner gets the not-bought
				// message first. Otherwise the wrong-level text shows the talent's level plus one,
				// so a level 2 talent reports 3.
				dropContext.Error = ((owner != null && !owner.IsHired) ? UILocalization.TextResources.CantDropToNotBoughtHero : string.Format(UILocalization.TextResources.TalentSetWrongLevelError, _talent.Name, _talent.Level + 1));
				return false;
			}
			// The drop is refused when CLI.Assert returns true, and every check below dereferences
			// owner.
			if (CLI.Assert(owner != null, "Can't move talent to TalentSet. TalentSet owner not set."))
			{
				return false;
			}
			Talent talent = owner.TalentSet.GetTalent(dropContext.Position);
			if (talent != null && talent.IsTalentPinned)
			{
				dropContext.Error = UILocalization.TextResources.ClassTalentDragMessageText;
				return false;
			}
			// A full library only blocks drops onto an occupied slot; an empty slot is still
			// accepted.
			if (dropContext.Library.IsLibraryFull && talent != null)
			{
				dropContext.Error = UILocalization.TextResources.LibraryFullErrorText;
				return false;
			}
			// A talent with the same StaticDataId already on the hero blocks the drop unless the
			// target slot holds that same id at a different upgrade level. Id 7 at upgrade 2
			// dropped onto id 7 at upgrade 1 passes, but onto an empty slot or onto id 7 at
			// upgrade 2 it fails.
			if (owner.TalentSet.ContainsSameTalent(_talent.StaticDataId) && (talent == null || talent.StaticDataId != _talent.StaticDataId || talent.UpgradeLevel == _talent.UpgradeLevel))
			{
				dropContext.Error = UILocalization.TextResources.TalentTypeAlredyExistInTalentSet;
				return false;
			}
			// Only a class talent bound to another hero is refused; unbound ones and ones bound to
			// this owner pass.
			if (_talent.Rarity == TalentRarity.ClassTalent && _talent.SoulboundForHero != owner && _talent.SoulboundForHero != null)
			{
				dropContext.Error = UILocalization.TextResources.TalentSetCantPlaceClassTalentToAnotherHero;
				return false;
			}
			if (!owner.IsHired)
			{
				dropContext.Error = UILocalization.TextResources.CantDropToNotBoughtHero;
				return false;
			}
			if (owner.InMatchmaking && owner.IsHired)
			{
				dropContext.Error = UILocalization.TextResources.TalentWindowTalentsDisabled;
				return false;
			}
			int requiredLevelForExclusiveTalents = dropContext.Library.LibraryConfig.RequiredLevelForExclusiveTalents;
			if (_talent.Rarity == TalentRarity.HeroTalent && owner.Level < requiredLevelForExclusiveTalents)
			{
				dropContext.Error = string.Format(UILocalization.TextResources.TalentWindowHeroLevelTooLow, requiredLevelForExclusiveTalents);
				return false;
			}
			int maxGuildTalentsOnHero = dropContext.Library.LibraryConfig.MaxGuildTalentsOnHero;
			// Counts set items whose talent is bound to a player: with MaxGuildTalentsOnHero 2 and
			// two such talents already placed, a third is refused.
			if (_talent.SouldBoundToPlayer != null && maxGuildTalentsOnHero <= dropContext.Owner.TalentSet.Count((TalentSetItem ti) => ti.Talent != null && ti.Talent.SouldBoundToPlayer != null))
			{
				dropContext.Error = string.Format(UILocalization.TextResources.TalentWindow_HeroCantHaveTooManyGuildTalents, maxGuildTalentsOnHero);
				return false;
			}
			return true;
		}

		protected override void DropToTalentSet(TalentSetDropContext dropContext)
		{
			LevelColumn talentPos = dropContext.Position;
			Hero talentSetOwner = dropContext.Owner;
			IForceEventDispathcer eventDispathcer = dropContext.EventDispathcer;
			Action action = delegate
			{
				eventDispathcer.ForceDispatchEvent(new DropLibrary2TalentSetEvent(ViewTalentSet.GetTalentPos(talentPos), _talent));
			};
			// Rarity is compared by enum order, so talents at or below EpicTalent with no hero
			// binding skip the prompts and dispatch at once.
			if (_talent.Rarity > TalentRarity.EpicTalent || _talent.SoulboundForHero != null)
			{
				ConditionalExecutor conditionalExecutor = new ConditionalExecutor(action);
				conditionalExecutor.AddCondition(delegate(Action<bool> reportResult)
				{
					// An unbound talent gets the soulbound question naming the new owner.
					if (_talent.SoulboundForHero == null)
					{
						eventDispathcer.ForceDispatchEvent(new ShowDialogEvent(new YesNoDialogState(string.Format(UILocalization.TextResources.LibraryDragObjectSoulboundQuestion, talentSetOwner.Name), reportResult)));
					}
					else
					{
						reportResult(true);
					}
				});
				conditionalExecutor.AddCondition(delegate(Action<bool> reportResult)
				{
					// A talent bound to a different hero asks before the move, while one already
					// bound to this owner passes both conditions.
					if (_talent.SoulboundForHero != null && _talent.SoulboundForHero != talentSetOwner)
					{
						eventDispathcer.ForceDispatchEvent(new ShowDialogEvent(new YesNoDialogState(NameMapText.Resolve(string.Format(UILocalization.TextResources.LibraryDragTalentWillBeSoulboundedTo, _talent.Name, _talent.SoulboundForHero.Name, talentSetOwner.Name), _talent), reportResult)));
					}
					else
					{
						reportResult(true);
					}
				});
				conditionalExecutor.Execute();
			}
			else
			{
				action();
			}
		}
		private bool CanDropToBank(GuildBankDropContext dropContext)
		{
			if (dropContext.TransactionsDonateLeft <= 0)
			{
				dropContext.Error = UILocalization.TextResources.GuildWindow_CantDonateMoreToday;
				return false;
			}
			return true;
		}

		private void DropToBank(GuildBankDropContext dropContext)
		{
			IForceEventDispathcer eventDispathcer = dropContext.EventDispathcer;
			Action action = delegate
			{
				eventDispathcer.ForceDispatchEvent(new PlaceToBankTalentEvent(_talent));
			};
			ConditionalExecutor conditionalExecutor = new ConditionalExecutor(action);
			conditionalExecutor.AddCondition(delegate(Action<bool> reportResult)
			{
				eventDispathcer.ForceDispatchEvent(new ShowDialogEvent(new YesNoDialogState(string.Format(UILocalization.TextResources.GuildWindow_AreYouSureWantToDonateTalent, _talent.Name), reportResult)));
			});
			conditionalExecutor.Execute();
		}
	}
}
