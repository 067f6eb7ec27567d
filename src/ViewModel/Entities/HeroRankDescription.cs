using CydeRa.NameMaps;
using ViewModel.Utils;

namespace ViewModel.Entities
{
    /// <summary>
    /// A hero rank: the rating range it covers and how it is shown.
    /// </summary>
    public class HeroRankDescription : INameMap
    {
        /// <summary>
        /// The rank of a hero without rating.
        /// </summary>
        public static readonly HeroRankDescription Empty = new HeroRankDescription();

        public string Name { get; set; }

        public string GroupName { get; set; }

        public string Icon { get; set; }

        public string Tooltip { get; set; }

        public float MinRaitingInterval { get; set; }

        public float MaxRaitingInterval { get; set; }

        /// <summary>
        /// Serves the properties of this object, by name, to the placeholders of a text.
        /// </summary>
        object INameMap.GetValue(string name, params INameMap[] context)
        {
            return NameMapText.GetPropertyValue(this, name);
        }
    }
}
