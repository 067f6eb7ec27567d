using CastleTypes;
using ModelData;
using Hero = CastleTypes.Hero;
using Map = ViewModel.Entities.Map;

namespace ViewControllers.Converters
{
    /// <summary>
    /// Fills a map of the start-game panel from its design record.
    /// </summary>
    public class MapsConverter
    {
        private readonly ObjectMapper<Hero, ViewModel.Entities.Hero> _staticHeroMapper;

        public MapsConverter(ObjectMapper<Hero, ViewModel.Entities.Hero> staticHeroMapper, LordInfo lordInfo, int newbieWins)
        {
            _staticHeroMapper = staticHeroMapper;
        }

        /// <summary>
        /// The map's name is its caption and its type picks its button; a map that gives the player
        /// a hero of its own shows that hero.
        /// </summary>
        public void FillMap(Map map, AdvMapDescription description)
        {
            map.Name = description.caption;
            map.MapType = description.mapType;
            map.OverrideHero = null;
            MapHeroesOverride heroesOverride = description.heroesOverride;
            if (heroesOverride != null && heroesOverride.singlePlayer != null && heroesOverride.singlePlayer.ownHero != null
                && heroesOverride.singlePlayer.ownHero.hero != null)
            {
                map.OverrideHero = _staticHeroMapper.Create(heroesOverride.singlePlayer.ownHero.hero);
            }
        }
    }
}
