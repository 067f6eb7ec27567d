using System;
using System.Collections.Generic;
using ViewModel.Entities.Buildings;
using ViewModel.Entities.Quests;
using ViewModel.Utils;

namespace ViewModel.Entities
{
    /// <summary>
    /// A hero of the lord (hired or on sale). Every change of a property raises
    /// <see cref="HeroUpdated"/>.
    /// </summary>
    public class Hero
    {
        private int _classId;
        private string _name;
        private string _className;
        private string _avatar;
        private string _askSound;
        private int _level;
        private int _prevLevel;
        private int _nextLevel;
        private int _experience;
        private int _expPrevLevel;
        private int _expNextLevel;
        private int _energy;
        private int _maxEnergy;
        private int _force;
        private bool _forceIsTooLow;
        private float _raiting;
        private HeroRankDescription _rankDescription;
        private float[] _forceColor = { 1f, 1f, 1f };
        private int _devPoints;
        private int _guildDevPoints;
        private bool _isAnyDistrubutedPoints;
        private string _classDescription;
        private bool _isPhysicalDamage;
        private ResourcePack _originalHeroCost = new ResourcePack();
        private bool _isHired;
        private bool _inMatchmaking;
        private bool _inParty;
        private Building _busyInBuilding;
        private ResourcePack _heroCost = new ResourcePack();
        private ResourcePack _resetStatsPrice = new ResourcePack();
        private int _lordLevelRequire;
        private Reward _levelReward;
        private HeroSkin _currentSkin;
        private Dictionary<StatType, string> _generalStatTooltips;
        private readonly List<StatType> _importantStats = new List<StatType>();

        public Hero()
        {
            Skins = new List<HeroSkin>();
            TalentSet = new ViewTalentSet();
            HeroStatsContainer = new HeroStatsContainer();
        }

        public event Action<Hero> HeroUpdated;

        /// <summary>
        /// The id of the hero's class.
        /// </summary>
        public int ClassId
        {
            get { return _classId; }
            set { Set(ref _classId, value); }
        }

        public string Name
        {
            get { return _name; }
            set { Set(ref _name, value); }
        }

        public string ClassName
        {
            get { return _className; }
            set { Set(ref _className, value); }
        }

        public string ClassDescription
        {
            get { return _classDescription; }
            set { Set(ref _classDescription, value); }
        }

        /// <summary>
        /// Whether the hero deals physical (not spiritual) damage.
        /// </summary>
        public bool IsPhysicalDamage
        {
            get { return _isPhysicalDamage; }
            set { Set(ref _isPhysicalDamage, value); }
        }

        public string Avatar
        {
            get { return _avatar; }
            set { Set(ref _avatar, value); }
        }

        /// <summary>
        /// The sound the hero answers with when picked.
        /// </summary>
        public string AskSound
        {
            get { return _askSound; }
            set { Set(ref _askSound, value); }
        }

        public int Level
        {
            get { return _level; }
            set { Set(ref _level, value); }
        }

        public int PrevLevel
        {
            get { return _prevLevel; }
            set { Set(ref _prevLevel, value); }
        }

        public int NextLevel
        {
            get { return _nextLevel; }
            set { Set(ref _nextLevel, value); }
        }

        public int Experience
        {
            get { return _experience; }
            set { Set(ref _experience, value); }
        }

        /// <summary>
        /// The experience the current level starts at.
        /// </summary>
        public int ExpPrevLevel
        {
            get { return _expPrevLevel; }
            set { Set(ref _expPrevLevel, value); }
        }

        /// <summary>
        /// The experience the next level starts at.
        /// </summary>
        public int ExpNextLevel
        {
            get { return _expNextLevel; }
            set { Set(ref _expNextLevel, value); }
        }

        public int Energy
        {
            get { return _energy; }
            set { Set(ref _energy, value); }
        }

        public int MaxEnergy
        {
            get { return _maxEnergy; }
            set { Set(ref _maxEnergy, value); }
        }

        public int Force
        {
            get { return _force; }
            set { Set(ref _force, value); }
        }

        public bool ForceIsTooLow
        {
            get { return _forceIsTooLow; }
            set { Set(ref _forceIsTooLow, value); }
        }

        public float Raiting
        {
            get { return _raiting; }
            set { Set(ref _raiting, value); }
        }

        public HeroRankDescription RankDescription
        {
            get { return _rankDescription; }
            set { Set(ref _rankDescription, value); }
        }

        /// <summary>
        /// The colour of the hero's force as red, green and blue (0..1).
        /// </summary>
        public float[] ForceColor
        {
            get { return _forceColor; }
            set { Set(ref _forceColor, value); }
        }

        /// <summary>
        /// The stat points not yet given out, from the hero's levels.
        /// </summary>
        public int DevPoints
        {
            get { return _devPoints; }
            set { Set(ref _devPoints, value); }
        }

        /// <summary>
        /// The stat points not yet given out, from the guild.
        /// </summary>
        public int GuildDevPoints
        {
            get { return _guildDevPoints; }
            set { Set(ref _guildDevPoints, value); }
        }

        public int AllDevPoints
        {
            get { return _devPoints + _guildDevPoints; }
        }

        /// <summary>
        /// Whether some stat points were given out (so a reset gives them back).
        /// </summary>
        public bool IsAnyDistrubutedPoints
        {
            get { return _isAnyDistrubutedPoints; }
            set { Set(ref _isAnyDistrubutedPoints, value); }
        }

        public bool IsHired
        {
            get { return _isHired; }
            set { Set(ref _isHired, value); }
        }

        public bool InMatchmaking
        {
            get { return _inMatchmaking; }
            set { Set(ref _inMatchmaking, value); }
        }

        public bool InParty
        {
            get { return _inParty; }
            set { Set(ref _inParty, value); }
        }

        /// <summary>
        /// The building the hero works or rests in, or null.
        /// </summary>
        public Building BusyInBuilding
        {
            get { return _busyInBuilding; }
            set { Set(ref _busyInBuilding, value); }
        }

        public bool IsBusyInBuilding
        {
            get { return _busyInBuilding != null; }
        }

        /// <summary>
        /// What hiring the hero costs.
        /// </summary>
        public ResourcePack HeroCost
        {
            get { return _heroCost; }
            set { Set(ref _heroCost, value); }
        }

        /// <summary>
        /// What hiring the hero costs without discounts.
        /// </summary>
        public ResourcePack OriginalHeroCost
        {
            get { return _originalHeroCost; }
            set { Set(ref _originalHeroCost, value); }
        }

        public ResourcePack ResetStatsPrice
        {
            get { return _resetStatsPrice; }
            set { Set(ref _resetStatsPrice, value); }
        }

        /// <summary>
        /// The lord level the hero can be hired from.
        /// </summary>
        public int LordLevelRequire
        {
            get { return _lordLevelRequire; }
            set { Set(ref _lordLevelRequire, value); }
        }

        /// <summary>
        /// What the hero's next level brings.
        /// </summary>
        public Reward LevelReward
        {
            get { return _levelReward; }
            set { Set(ref _levelReward, value); }
        }

        /// <summary>
        /// The skins of the hero; the first one is the default look.
        /// </summary>
        public List<HeroSkin> Skins { get; private set; }

        public HeroSkin CurrentSkin
        {
            get { return _currentSkin; }
            set { Set(ref _currentSkin, value); }
        }

        public ViewTalentSet TalentSet { get; private set; }

        public HeroStatsContainer HeroStatsContainer { get; private set; }

        /// <summary>
        /// The tooltip of each stat's button for this hero's class (null when there are none).
        /// </summary>
        public Dictionary<StatType, string> GeneralStatTooltips
        {
            get { return _generalStatTooltips; }
            set { Set(ref _generalStatTooltips, value); }
        }

        /// <summary>
        /// The stats that matter most for the hero's class.
        /// </summary>
        public IList<StatType> ImportantStats
        {
            get { return _importantStats; }
        }

        public bool IsImportant(StatType statType)
        {
            return _importantStats.Contains(statType);
        }

        private void Set<T>(ref T field, T value)
        {
            if (!Fields.Assign(ref field, value))
                return;
            EventHelper.Invoke(HeroUpdated, this);
        }
    }
}
