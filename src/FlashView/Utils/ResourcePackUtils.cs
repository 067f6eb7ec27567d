/*
 * Reads resource packs for display: it picks one resource and icon to show as a price, names
 * resource icons for tooltips, and reads the amount of a resource type from a pack.
 */
using FlashView.ViewEntities;
using ViewModel.Entities;

namespace FlashView.Utils
{
	static class ResourcePackUtils
	{
		/// <summary>
		/// Checks Resource3, Resource2, Resource1, Silver, Gold and Crystal in that order and
		/// reports the first positive one. For example, Resource1 at 10 and Silver at 50 give 10
		/// with the Resource1 icon.
		/// </summary>
		public static bool GetResourceIconAndPrice(ResourcePack pack, FractionType fractionType, out ResourceIconType iconType, out int resourceCount)
		{
			if (pack.Resource3 > 0)
			{
				resourceCount = pack.Resource3;
				// The Knight fraction uses the Kingdom icons; every other fraction uses the Humans
				// icons.
				iconType = fractionType == FractionType.Knight ? ResourceIconType.KingdomResource3 : ResourceIconType.HumansResource3;
				return true;
			}
			
			if (pack.Resource2 > 0)
			{
				resourceCount = pack.Resource2;
				iconType = fractionType == FractionType.Knight ? ResourceIconType.KingdomResource2 : ResourceIconType.HumansResource2;
			}
			else if (pack.Resource1 > 0)
			{
				resourceCount = pack.Resource1;
				iconType = fractionType == FractionType.Knight ? ResourceIconType.KingdomResource1 : ResourceIconType.HumansResource1;
			}
			else if (pack.Silver > 0)
			{
				resourceCount = pack.Silver;
				iconType = ResourceIconType.Silver;
			}
			else if (pack.Gold > 0)
			{
				resourceCount = pack.Gold;
				iconType = ResourceIconType.Gold;
			}
			else if (pack.Crystal > 0)
			{
				resourceCount = pack.Crystal;
				iconType = ResourceIconType.Crystal;
			}
			else
			{
				// When nothing is positive, the method returns false with the Stars icon, so the
				// return value, not the count, tells that the pack held nothing.
				resourceCount = -100500;
				iconType = ResourceIconType.Stars;
				return false;
			}
			return true;
		}

		public static string GetName(this ResourceIconType resourceType)
		{
			switch (resourceType)
			{
				case ResourceIconType.Ore:
					return UILocalization.TextResources.TooltipResourcesOre;

				// Mushroom and Bread share the food text. Icons not listed here, such as the
				// fraction resource icons and Stars, get an empty string.
				case ResourceIconType.Mushroom:
				case ResourceIconType.Bread:
					return UILocalization.TextResources.TooltipResourcesFood;

				case ResourceIconType.Silk:
					return UILocalization.TextResources.TooltipResourcesSilk;

				case ResourceIconType.Gold:
					return UILocalization.TextResources.TooltipResourcesGold;

				case ResourceIconType.Silver:
					return UILocalization.TextResources.TooltipResourcesSilver;

				case ResourceIconType.Wood:
					return UILocalization.TextResources.TooltipResourcesWood;

				case ResourceIconType.Gum:
					return UILocalization.TextResources.TooltipResourcesRubber;

				case ResourceIconType.Crystal:
					return UILocalization.TextResources.TooltipResourcesСrystal;

				default:
					return string.Empty;
			}
		}

	static public int GetResourceCount(ResourceType resourceType, ResourcePack cash)
		{
			switch(resourceType)
			{
				case ResourceType.Silver:
					return cash.Silver;
				case ResourceType.Crystal:
					return cash.Crystal;
				case ResourceType.Gold:
					return cash.Gold;
				// The Human and Knight variants of a tier read the same pack slot; types not
				// listed give 0.
				case ResourceType.ResourceHuman1:
				case ResourceType.ResourceKnight1:
					return cash.Resource1;
				case ResourceType.ResourceHuman2:
				case ResourceType.ResourceKnight2:
					return cash.Resource2;
				case ResourceType.ResourceHuman3:
				case ResourceType.ResourceKnight3:
					return cash.Resource3;
				case ResourceType.Population:
					return cash.Population;
			}
			return 0;
		}
	}
}
