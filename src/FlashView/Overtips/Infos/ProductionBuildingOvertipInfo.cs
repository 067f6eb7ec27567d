/*
 * Fills a production overtip for many building kinds. Each constructor captures in a closure how
 * to get that building's reward icon and amount, so the shared update only runs the stored action.
 * Resource-based kinds resolve the icon and price through ResourcePackUtils for the lord's
 * fraction, while the others pass a fixed icon with a number read from the building. The rules for
 * when the overtip is valid and visible come from the mouse-over base, so it appears while the
 * building is hovered.
 */
using System;
using System.Linq;
using FlashView.Overtips.Controls;
using FlashView.Utils;
using FlashView.ViewEntities;
using UILocalization;
using ViewModel.Entities.Buildings;
using ViewModel.Models;
using Building = ViewModel.Entities.Buildings.Building;
using Guild = ViewModel.Entities.Buildings.Guild;

namespace FlashView.Overtips.Infos
{
	internal class ProductionBuildingOvertipInfo : MouseOverOvertipInfo
	{
		/// <summary>
		/// Set by exactly one constructor and rerun on every update, so the building's current
		/// values are read each time.
		/// </summary>
		private readonly Action _updateAction;

		public ProductionBuildingOvertipInfo(ProductionBuilding productionBuilding, ProductionOvertip overtip, LordViewModel lordViewModel) : base(overtip, productionBuilding)
		{
			_updateAction = () =>
			{
				// Uses the active cycle while one runs, otherwise the first listed cycle; First
				// throws if ProductionCycles is empty.
				var cycle = productionBuilding.ActiveCycle ?? productionBuilding.ProductionCycles.First();
				ResourcePackUtils.GetResourceIconAndPrice(cycle.ProductionBonus, lordViewModel.Fraction, out var iconType, out var price);
				overtip.ShowCycleBuilding(productionBuilding, lordViewModel, iconType, price);
			};
		}
		
		public ProductionBuildingOvertipInfo(FirstBuy firstBuy, ProductionOvertip overtip, LordViewModel lordViewModel) : base(overtip, firstBuy)
		{
			_updateAction = () =>
			{
				ResourcePackUtils.GetResourceIconAndPrice(firstBuy.ProductionBonus, lordViewModel.Fraction, out var iconType, out var price);
				overtip.ShowCycleBuilding(firstBuy, lordViewModel, iconType, price);
			};
		}
		
		public ProductionBuildingOvertipInfo(Guild guild, ProductionOvertip overtip, LordViewModel lordViewModel, GuildViewModel guildViewModel) : base(overtip, guild)
		{
			_updateAction = () =>
			{
				ResourcePackUtils.GetResourceIconAndPrice(guild.ProductionBonus, lordViewModel.Fraction, out var iconType, out var price);
				// True only when experience info exists and its level is above the guild's level,
				// the same rule GuildOvertipInfo uses.
				bool isNextLevelExp = guildViewModel.GuildExperienceInfo != null && guildViewModel.GuildExperienceInfo.Level > guild.Level;
				overtip.ShowCycleBuilding(guild, lordViewModel, iconType, price, isNextLevelExp);
			};
		}
		
		public ProductionBuildingOvertipInfo(Bath bath, ProductionOvertip overtip, LordViewModel lordViewModel) : base(overtip, bath)
		{
			// Shows zero energy when no cycle is active.
			_updateAction = () => { overtip.ShowCycleBuilding(bath, lordViewModel, ResourceIconType.Energy, bath.ActiveCycle != null ? bath.ActiveCycle.EnergyToGive : 0); };
		}

		public ProductionBuildingOvertipInfo(Transmutation transmutation, ProductionOvertip overtip, LordViewModel lordViewModel) : base(overtip, transmutation)
		{
			_updateAction = () => { overtip.ShowCycleBuilding(transmutation, lordViewModel, ResourceIconType.BrokenCrystal, transmutation.FIlledSlotsCount); };
		}

		public ProductionBuildingOvertipInfo(Dwelling dwelling, ProductionOvertip overtip, LordViewModel lordViewModel) : base(overtip, dwelling)
		{
			_updateAction = () => { overtip.ShowCycleBuilding(dwelling, lordViewModel, ResourceIconType.Silver, dwelling.SilverForCycle); };
		}

		public ProductionBuildingOvertipInfo(PineTree pineTree, ProductionOvertip overtip, LordViewModel lordViewModel) : base(overtip, pineTree)
		{
			_updateAction = () => { overtip.ShowCycleBuilding(pineTree, lordViewModel, ResourceIconType.Crystal, pineTree.CrystalForCycle); };
		}
		
		public ProductionBuildingOvertipInfo(Tavern tavern, ProductionOvertip overtip, LordViewModel lordViewModel) : base(overtip, tavern)
		{
			// The idle status text is set once here, not on each update.
			overtip.IdleStatusText = TextResources.ProductionOvertipTavernIdleStatusText;
			_updateAction = () => { overtip.ShowCycleBuilding(tavern, lordViewModel, ResourceIconType.HeroBigExpirience, GetOvertipTavernReward(tavern)); };
		}

		/// <summary>
		/// Sums the guaranteed experience across heroes and adds the quest heroes' experience only
		/// once CurrentStat reaches MaxStat. For example, guaranties of 10 and 20 plus a quest
		/// worth 30 give 60 at stat 5 of 5, but 30 at stat 4 of 5.
		/// </summary>
		private int GetOvertipTavernReward(Tavern tavern)
		{
			int garantyExp = tavern.GuarantyExpPerHero.Sum(h => h.Expirience);
			int questExp = tavern.CurrentStat >= tavern.MaxStat ? tavern.QuestReward.ExpToHeroes.Sum(h => h.Expirience) : 0;
			return garantyExp + questExp;
		}

		protected override void UpdateOvertipInternal()
		{
			_updateAction();
		}
	}
}
