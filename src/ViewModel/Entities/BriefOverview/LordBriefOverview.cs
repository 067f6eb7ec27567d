using CydeRa.NameMaps;
using ViewModel.Models;
using ViewModel.Utils;

namespace ViewModel.Entities.BriefOverview
{
    /// <summary>
    /// A lord at a glance for the placeholders of a text: his name, level, faction, premium and
    /// the other values of his data, by their property names.
    /// </summary>
    public class LordBriefOverview : INameMap
    {
        private readonly LordViewModel _lordInfo;

        public LordBriefOverview(LordViewModel lordInfo)
        {
            _lordInfo = lordInfo;
        }

        public object GetValue(string name, params INameMap[] context)
        {
            return NameMapText.GetPropertyValue(_lordInfo, name);
        }
    }
}
