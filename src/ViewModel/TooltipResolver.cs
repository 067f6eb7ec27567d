using CydeRa.NameMaps;
using ViewModel.Entities;
using ViewModel.Entities.BuildingPlans;
using ViewModel.Entities.Buildings;
using ViewModel.Models;
using ViewModel.NameMaps;
using ViewModel.Utils;

namespace ViewModel
{
    /// <summary>
    /// Fills the placeholders of tooltip and dialog texts (see <see cref="NameMapText"/>) from the
    /// object a text is about, with the lord's data behind it.
    /// </summary>
    public class TooltipResolver
    {
        private readonly LordNameMap _lordNameMap;

        public TooltipResolver(LordViewModel lord)
        {
            _lordNameMap = new LordNameMap(lord);
        }

        public static string ResolveNameMapText(string text, params INameMap[] maps)
        {
            return NameMapText.Resolve(text, maps);
        }

        public string ResolveBuilding(Building building, string text)
        {
            return NameMapText.Resolve(text, building, _lordNameMap);
        }

        /// <summary>
        /// A tooltip about a talent (at the given upgrade level), a plan, a building or a hero (the
        /// absent ones null): the override map first, then the subjects, the hero's current stats
        /// and the lord.
        /// </summary>
        public string ResolveTooltip(string text, INameMap overrideNameMap, Talent talent, int upgradeLevel,
            BuildingPlan plan, Building building, Hero hero, HeroNameMap heroNameMap)
        {
            return NameMapText.Resolve(text, overrideNameMap, talent != null ? new UpgradeLevelNameMap(upgradeLevel) : null,
                talent, plan != null ? new PropertiesNameMap(plan) : null, building,
                hero != null ? new HeroNameMap(hero, true) : null, heroNameMap, _lordNameMap);
        }

        /// <summary>
        /// The amounts of the pack by resource name ($(gold), $(silver), ...), e.g. for a price.
        /// </summary>
        public string ResolveResourcePack(ResourcePack pack, string text)
        {
            return NameMapText.Resolve(text, new PropertiesNameMap(pack), _lordNameMap);
        }

        /// <summary>
        /// The talent's data, and the amounts of the price of unbinding it.
        /// </summary>
        public string UnsoulboundTalentText(string text, Talent talent)
        {
            return NameMapText.Resolve(text, talent, new PropertiesNameMap(talent.UnSoulBoundedCost), _lordNameMap);
        }

        /// <summary>
        /// The upgrade level a talent's tooltip is shown at, which may differ from the talent's own.
        /// </summary>
        private class UpgradeLevelNameMap : INameMap
        {
            private readonly int _upgradeLevel;

            public UpgradeLevelNameMap(int upgradeLevel)
            {
                _upgradeLevel = upgradeLevel;
            }

            public object GetValue(string name, params INameMap[] context)
            {
                return string.Equals(name, "UpgradeLevel", System.StringComparison.OrdinalIgnoreCase) ? (object)_upgradeLevel : null;
            }
        }

        /// <summary>
        /// Serves the properties of a plain object by name.
        /// </summary>
        private class PropertiesNameMap : INameMap
        {
            private readonly object _source;

            public PropertiesNameMap(object source)
            {
                _source = source;
            }

            public object GetValue(string name, params INameMap[] context)
            {
                return NameMapText.GetPropertyValue(_source, name);
            }
        }
    }
}
