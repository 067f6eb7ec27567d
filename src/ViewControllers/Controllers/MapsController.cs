using System.Collections.Generic;
using CastleTypes;
using ModelData.BasicTypes;
using ViewModel.Entities;
using ViewModel.Models;
using Map = ViewModel.Entities.Map;

namespace ViewControllers.Controllers
{
    /// <summary>
    /// Fills the maps view model with the maps the lord can queue for, each with how a party plays
    /// it; the configured PvP map is the one selected when the start-game panel opens. The
    /// first-win badges go when the lord has won as many sessions as a newbie does.
    /// </summary>
    public class MapsController
    {
        private readonly ModelData.ModelData _modelData;
        private readonly List<Map> _maps = new List<Map>();
        private readonly int _newbieWins;

        public MapsController(ModelData.ModelData modelData, MapsViewModel mapsViewModel, ObjectMapper<AdvMapDescription, Map> mapMapper,
            List<AdvMapDescription> maps, GroupMaps groupMaps, string pvpMap, int newbieWins)
        {
            _modelData = modelData;
            _newbieWins = newbieWins;
            foreach (AdvMapDescription description in maps)
            {
                Map map = mapMapper.Create(description);
                map.PartyMode = groupMaps.tamburMaps.Contains(description.persistentId) ? PartyMode.Tambur
                    : groupMaps.partyMaps.Contains(description.persistentId) ? PartyMode.Party : PartyMode.None;
                _maps.Add(map);
                if (description.persistentId == pvpMap)
                    mapsViewModel.SelectedOnStartMap = map;
            }
            mapsViewModel.Maps.Reset(_maps);
            modelData.LordInfo.OnPropertiesChangeEvent += OnLordInfoChanged;
        }

        private void OnLordInfoChanged(ModelDataObject lordInfo)
        {
            foreach (Map map in _maps)
                map.IsFirstWinAvaliable = _modelData.LordInfo.Wins < _newbieWins;
        }
    }
}
