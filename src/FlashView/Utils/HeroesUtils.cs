/*
 * Checks a lord level against a hero's required level; an equal level already qualifies.
 */
using ViewModel.Entities;

namespace FlashView.Utils
{
	public static class HeroesUtils
	{
		public static bool IsHaveLevelForBuy(this Hero hero, int lordLevel)
		{
			return lordLevel >= hero.LordLevelRequire;
		}
	}
}
