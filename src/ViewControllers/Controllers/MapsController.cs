using System.Collections.Generic;
using CastleTypes;
using ViewModel.Models;
using Map = ViewModel.Entities.Map;

namespace ViewControllers.Controllers
{
    /// <summary>
    /// Fills the maps view model with the maps the lord can queue for; the configured PvP map is
    /// the one selected when the start-game panel opens.
    /// </summary>
    public class MapsController
    {
        public MapsController(ModelData.ModelData modelData, MapsViewModel mapsViewModel, ObjectMapper<AdvMapDescription, Map> mapMapper,
            List<AdvMapDescription> maps, GroupMaps groupMaps, string pvpMap, int newbieWins)
        {
            var viewMaps = new List<Map>();
            foreach (AdvMapDescription description in maps)
            {
                Map map = mapMapper.Create(description);
                viewMaps.Add(map);
                if (description.persistentId == pvpMap)
                    mapsViewModel.SelectedOnStartMap = map;
            }
            mapsViewModel.Maps.Reset(viewMaps);
        }
    }
}
