using System;
using System.Collections.Generic;
using CydeRa.NameMaps;
using ViewModel.Utils;

namespace ViewModel.Entities
{
    /// <summary>
    /// A talent in the library, a talent set, the guild bank or a reward. Every change of a
    /// property raises <see cref="Changed"/>.
    /// </summary>
    public class Talent : INameMap
    {
        private string _name;
        private string _image;
        private string _tooltip;
        private int _staticDataId;
        private int _level;
        private TalentRarity _rarity;
        private int _cost;
        private ResourcePack _unSoulBoundedCost = new ResourcePack();
        private bool _isActive;
        private bool _isNew;
        private bool _isTalentPinned;
        private int _expirience;
        private float _persentExpToNextLevel;
        private int _upgradeLevel;
        private int _classUpgadeLevel;
        private int _actionBarIndex = -1;
        private Hero _soulboundForHero;
        private Player _souldBoundToPlayer;
        private TalentsKit _talentsKit;
        private bool _isEfficientForUpgrade;
        private bool _isEfficientForCooldownReduction;

        public Talent(long id)
        {
            Id = id;
            StatsModifiers = new SortedList<StatType, TalentStatBuff>();
        }

        public event Action<Talent> Changed;

        /// <summary>
        /// The talent's own id (the same talent keeps it wherever it moves).
        /// </summary>
        public long Id { get; private set; }

        /// <summary>
        /// The id of the static data the talent is made from; copies of a talent share it.
        /// </summary>
        public int StaticDataId
        {
            get { return _staticDataId; }
            set { Set(ref _staticDataId, value); }
        }

        public string Name
        {
            get { return _name; }
            set { Set(ref _name, value); }
        }

        public string Image
        {
            get { return _image; }
            set { Set(ref _image, value); }
        }

        public string Tooltip
        {
            get { return _tooltip; }
            set { Set(ref _tooltip, value); }
        }

        /// <summary>
        /// The talent-set level (row) the talent belongs to.
        /// </summary>
        public int Level
        {
            get { return _level; }
            set { Set(ref _level, value); }
        }

        public TalentRarity Rarity
        {
            get { return _rarity; }
            set { Set(ref _rarity, value); }
        }

        /// <summary>
        /// What selling the talent gives.
        /// </summary>
        public int Cost
        {
            get { return _cost; }
            set { Set(ref _cost, value); }
        }

        /// <summary>
        /// What unbinding the talent from its hero costs.
        /// </summary>
        public ResourcePack UnSoulBoundedCost
        {
            get { return _unSoulBoundedCost; }
            set { Set(ref _unSoulBoundedCost, value); }
        }

        /// <summary>
        /// Whether the talent is used by a key in battle.
        /// </summary>
        public bool IsActive
        {
            get { return _isActive; }
            set { Set(ref _isActive, value); }
        }

        public bool IsNew
        {
            get { return _isNew; }
            set { Set(ref _isNew, value); }
        }

        public bool IsTalentPinned
        {
            get { return _isTalentPinned; }
            set { Set(ref _isTalentPinned, value); }
        }

        public int Expirience
        {
            get { return _expirience; }
            set { Set(ref _expirience, value); }
        }

        /// <summary>
        /// The share (0..1) of the experience to the next upgrade level.
        /// </summary>
        public float PersentExpToNextLevel
        {
            get { return _persentExpToNextLevel; }
            set { Set(ref _persentExpToNextLevel, value); }
        }

        public int UpgradeLevel
        {
            get { return _upgradeLevel; }
            set { Set(ref _upgradeLevel, value); }
        }

        public int ClassUpgadeLevel
        {
            get { return _classUpgadeLevel; }
            set { Set(ref _classUpgadeLevel, value); }
        }

        /// <summary>
        /// The action bar slot of the talent, -1 when it has none.
        /// </summary>
        public int ActionBarIndex
        {
            get { return _actionBarIndex; }
            set { Set(ref _actionBarIndex, value); }
        }

        /// <summary>
        /// The hero the talent is bound to, or null.
        /// </summary>
        public Hero SoulboundForHero
        {
            get { return _soulboundForHero; }
            set { Set(ref _soulboundForHero, value); }
        }

        /// <summary>
        /// The player the talent is bound to (a talent from the guild bank), or null.
        /// </summary>
        public Player SouldBoundToPlayer
        {
            get { return _souldBoundToPlayer; }
            set { Set(ref _souldBoundToPlayer, value); }
        }

        public TalentsKit TalentsKit
        {
            get { return _talentsKit; }
            set { Set(ref _talentsKit, value); }
        }

        /// <summary>
        /// Whether the talent is worth feeding to another talent's upgrade.
        /// </summary>
        public bool IsEfficientForUpgrade
        {
            get { return _isEfficientForUpgrade; }
            set { Set(ref _isEfficientForUpgrade, value); }
        }

        /// <summary>
        /// Whether the talent shortens the cooldowns of the others.
        /// </summary>
        public bool IsEfficientForCooldownReduction
        {
            get { return _isEfficientForCooldownReduction; }
            set { Set(ref _isEfficientForCooldownReduction, value); }
        }

        /// <summary>
        /// What the talent adds to each stat.
        /// </summary>
        public SortedList<StatType, TalentStatBuff> StatsModifiers { get; private set; }

        private void Set<T>(ref T field, T value)
        {
            if (!Fields.Assign(ref field, value))
                return;
            EventHelper.Invoke(Changed, this);
        }

        /// <summary>
        /// Serves the properties of this object, by name, to the placeholders of a text.
        /// </summary>
        object INameMap.GetValue(string name, params INameMap[] context)
        {
            return NameMapText.GetPropertyValue(this, name);
        }
    }
}
