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
        private readonly ViewModel.Models.HeroesViewModel _heroes;
        private readonly LordInfo _lordInfo;
        private readonly int _newbieWins;

        public MapsConverter(ObjectMapper<Hero, ViewModel.Entities.Hero> staticHeroMapper, ViewModel.Models.HeroesViewModel heroes, LordInfo lordInfo, int newbieWins)
        {
            _staticHeroMapper = staticHeroMapper;
            _heroes = heroes;
            _lordInfo = lordInfo;
            _newbieWins = newbieWins;
        }

        /// <summary>
        /// The map's name is its caption and its type picks its button; a map that gives the player
        /// a hero of its own shows that hero. A lord with fewer wins than a newbie has sees the
        /// map's first-win badge. The rest comes from the design record as it stands.
        /// </summary>
        public void FillMap(Map map, AdvMapDescription description)
        {
            map.Name = description.caption;
            map.MapType = description.mapType;
            map.FirstWinIcon = description.firstWinIcon;
            map.FirstWinTooltip = description.firstWinTooltip;
            map.IsFirstWinAvaliable = _lordInfo.Wins < _newbieWins;
            map.Icon = description.icon;
            map.Tooltip = description.tooltip;
            map.Disabled = description.disabled;
            map.IsTimeLimited = description.isTimeLimited;
            map.ActiveUntill = description.activeUntil;
            map.TeamSize = description.teamSize;
            map.MinTeamSize = description.minTeamSize;
            map.MaxIncompleteTeamSize = description.maxIncompleteTeamSize;
            map.RequiredHeroForce = description.requiredHeroForce;
            map.EnduranceGain = description.enduranceGain;
            map.CanBePlayedWithBots = description.canBePlayedWithBots;
            map.CanUseSkins = description.canUseSkins;
            map.OverrideHero = null;
            MapHeroesOverride heroesOverride = description.heroesOverride;
            if (heroesOverride != null && heroesOverride.singlePlayer != null && heroesOverride.singlePlayer.ownHero != null
                && heroesOverride.singlePlayer.ownHero.hero != null)
            {
                // The lord's hero of that class, as the start window lists it; a new one otherwise.
                Hero hero = heroesOverride.singlePlayer.ownHero.hero;
                foreach (ViewModel.Entities.Hero listed in _heroes)
                {
                    if (listed.ClassId == hero.Id)
                        map.OverrideHero = listed;
                }
                if (map.OverrideHero == null)
                    map.OverrideHero = _staticHeroMapper.Create(hero);
            }
        }
    }
}
