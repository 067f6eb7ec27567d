using CydeRa.NameMaps;
using ViewModel.Models;
using ViewModel.Utils;

namespace ViewModel.NameMaps
{
    /// <summary>
    /// The lord's data (level, faction, resources, ...) for the placeholders of a text, by the
    /// names of the lord view model's properties.
    /// </summary>
    public class LordNameMap : INameMap
    {
        private readonly LordViewModel _lord;

        public LordNameMap(LordViewModel lord)
        {
            _lord = lord;
        }

        public object GetValue(string name, params INameMap[] context)
        {
            return NameMapText.GetPropertyValue(_lord, name);
        }
    }
}
