using System.Collections.Generic;
using ViewModel.Entities.Quests;

namespace ViewModel.Entities.Buildings
{
    /// <summary>
    /// The tavern: heroes go on a quest from it and bring experience back.
    /// </summary>
    public class Tavern : HeroProcessBuilding
    {
        private string _description;
        private string _questTitle;
        private StatType _statType;
        private int _currentStat;
        private int _maxStat;
        private int _energeDecrease;
        private int _silverPrice;
        private bool _canBeSkiped;
        private bool _isPatrol;
        private ResourcePack _premiumResource;
        private Reward _questReward;
        private Reward _questRewardNextLevel;
        private float _guaranteedReward;
        private float _guaranteedRewardNextLevel;
        private int _guaranteedRewardPremiumAdd;
        private List<ExpToHero> _guarantyExpPerHero;
        private List<ExpToHero> _guarantyExpPerHeroNextLevel;
        private int _additionalExpReward;
        private int _additionalExpRewardNextLevel;
        private int _additionalExpRewardPremiumAdd;

        public string Description
        {
            get { return _description; }
            set { Set(ref _description, value); }
        }

        public string QuestTitle
        {
            get { return _questTitle; }
            set { Set(ref _questTitle, value); }
        }

        /// <summary>
        /// The stat the quest asks for.
        /// </summary>
        public StatType StatType
        {
            get { return _statType; }
            set { Set(ref _statType, value); }
        }

        /// <summary>
        /// The sum of that stat of the heroes put in.
        /// </summary>
        public int CurrentStat
        {
            get { return _currentStat; }
            set { Set(ref _currentStat, value); }
        }

        /// <summary>
        /// The sum of that stat the quest wants.
        /// </summary>
        public int MaxStat
        {
            get { return _maxStat; }
            set { Set(ref _maxStat, value); }
        }

        /// <summary>
        /// The energy each hero spends on the quest.
        /// </summary>
        public int EnergeDecrease
        {
            get { return _energeDecrease; }
            set { Set(ref _energeDecrease, value); }
        }

        /// <summary>
        /// What starting the quest costs.
        /// </summary>
        public int SilverPrice
        {
            get { return _silverPrice; }
            set { Set(ref _silverPrice, value); }
        }

        public bool CanBeSkiped
        {
            get { return _canBeSkiped; }
            set { Set(ref _canBeSkiped, value); }
        }

        /// <summary>
        /// Whether the quest is a patrol (its reward is known).
        /// </summary>
        public bool IsPatrol
        {
            get { return _isPatrol; }
            set { Set(ref _isPatrol, value); }
        }

        /// <summary>
        /// What a premium account adds.
        /// </summary>
        public ResourcePack PremiumResource
        {
            get { return _premiumResource; }
            set { Set(ref _premiumResource, value); }
        }

        /// <summary>
        /// The reward when the stat sum is reached.
        /// </summary>
        public Reward QuestReward
        {
            get { return _questReward; }
            set { Set(ref _questReward, value); }
        }

        public Reward QuestRewardNextLevel
        {
            get { return _questRewardNextLevel; }
            set { Set(ref _questRewardNextLevel, value); }
        }

        /// <summary>
        /// The experience given in any case.
        /// </summary>
        public float GuaranteedReward
        {
            get { return _guaranteedReward; }
            set { Set(ref _guaranteedReward, value); }
        }

        public float GuaranteedRewardNextLevel
        {
            get { return _guaranteedRewardNextLevel; }
            set { Set(ref _guaranteedRewardNextLevel, value); }
        }

        public int GuaranteedRewardPremiumAdd
        {
            get { return _guaranteedRewardPremiumAdd; }
            set { Set(ref _guaranteedRewardPremiumAdd, value); }
        }

        /// <summary>
        /// The guaranteed experience of each hero.
        /// </summary>
        public List<ExpToHero> GuarantyExpPerHero
        {
            get { return _guarantyExpPerHero; }
            set { Set(ref _guarantyExpPerHero, value); }
        }

        public List<ExpToHero> GuarantyExpPerHeroNextLevel
        {
            get { return _guarantyExpPerHeroNextLevel; }
            set { Set(ref _guarantyExpPerHeroNextLevel, value); }
        }

        public int AdditionalExpReward
        {
            get { return _additionalExpReward; }
            set { Set(ref _additionalExpReward, value); }
        }

        public int AdditionalExpRewardNextLevel
        {
            get { return _additionalExpRewardNextLevel; }
            set { Set(ref _additionalExpRewardNextLevel, value); }
        }

        public int AdditionalExpRewardPremiumAdd
        {
            get { return _additionalExpRewardPremiumAdd; }
            set { Set(ref _additionalExpRewardPremiumAdd, value); }
        }
    }
}
