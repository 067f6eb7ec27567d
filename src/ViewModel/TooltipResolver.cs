using CydeRa.NameMaps;
using ViewModel.Entities;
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
