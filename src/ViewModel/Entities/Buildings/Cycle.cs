using CydeRa.NameMaps;
using ViewModel.Utils;

namespace ViewModel.Entities.Buildings
{
    /// <summary>
    /// One of the cycles a building can run.
    /// </summary>
    public class Cycle : INameMap
    {
        /// <summary>
        /// The cycle's number in its building.
        /// </summary>
        public int Index { get; set; }

        public string CycleDescription { get; set; }

        /// <summary>
        /// The seconds the cycle takes.
        /// </summary>
        public int CycleDuration { get; set; }

        /// <summary>
        /// What starting the cycle costs.
        /// </summary>
        public ResourcePack Price { get; set; }

        /// <summary>
        /// Serves the properties of this object, by name, to the placeholders of a text.
        /// </summary>
        object INameMap.GetValue(string name, params INameMap[] context)
        {
            return NameMapText.GetPropertyValue(this, name);
        }
    }
}
