/*
 * Chooses the sound names to play when a building's production is collected, based on the
 * building's type or its resource bonus.
 */
using System.Collections.Generic;
using ViewModel.Entities;
using ViewModel.Entities.Buildings;

namespace FlashView.Utils
{
	public static class SoundProvider
	{
		public static List<string> GetProductionSounds(Building building)
		{
			// The checks run in order and the first match wins; a production building with no
			// cycles falls through to the later checks.
			ProductionBuilding productionBuilding = building as ProductionBuilding;
			if ((productionBuilding != null) && (productionBuilding.ProductionCycles.Count > 0))
			{
				return GetResourcesSound(productionBuilding.ProductionCycles[0].ProductionBonus);
			}
			FirstBuy firstBuy = building as FirstBuy;
			if (firstBuy != null)
			{
				return GetResourcesSound(firstBuy.ProductionBonus);
			}

			Guild guild = building as Guild;
			if (guild != null)
			{
				return GetResourcesSound(guild.ProductionBonus);
			}

			Dwelling dwelling = building as Dwelling;
			if (dwelling != null)
			{
				return new List<string> { "SilverCollected" };
			}

			PineTree pineTree = building as PineTree;
			if (pineTree != null)
			{
				return new List<string> { "CrystalCollected" };
			}

			return new List<string>();
		}

		/// <summary>
		/// Adds one name for each positive resource, in the fixed order Resource1, Resource2,
		/// Resource3, Silver, Crystal. Gold adds nothing, and an empty pack gives an empty list.
		/// </summary>
		public static List<string> GetResourcesSound(ResourcePack resources)
		{
			List<string> list = new List<string>();

			if (resources.Resource1 > 0)
			{
				list.Add("Resource1Collected");
			}
			if (resources.Resource2 > 0)
			{
				list.Add("Resource2Collected");
			}
			if (resources.Resource3 > 0)
			{
				list.Add("Resource3Collected");
			}
			if (resources.Silver > 0)
			{
				list.Add("SilverCollected");
			}
			if (resources.Crystal > 0)
			{
				list.Add("CrystalCollected");
			}
			return list;
		}
	}
}
