using System;
using System.Collections.Generic;
using System.Linq;
using ViewModel.Entities;
using ViewModel.Utils;

namespace ViewModel.Models
{
    /// <summary>
    /// The maps the lord can play, and the map and bots choice of the start-game panel.
    /// </summary>
    public class MapsViewModel
    {
        public MapsViewModel()
        {
            Maps = new NotifiesList<Map>();
            Maps.ListChanged += (sender, e) => EventHelper.Invoke(MapsChanged);
        }

        /// <summary>
        /// Raised when the maps changed.
        /// </summary>
        public event Action MapsChanged;

        public NotifiesList<Map> Maps { get; private set; }

        /// <summary>
        /// The map to select when the start-game panel opens, or null.
        /// </summary>
        public Map SelectedOnStartMap { get; set; }

        /// <summary>
        /// The map selected in the UI (not yet confirmed by the server).
        /// </summary>
        public Map UIOnlySelectedMap { get; set; }

        /// <summary>
        /// Whether the UI chose to fill the teams with bots.
        /// </summary>
        public bool UIPlayWithBots { get; set; }

        public List<Map> GetMaps(MapType mapType)
        {
            return Maps.Where(m => m.MapType == mapType).ToList();
        }
    }
}
