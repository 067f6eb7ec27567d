using System;
using ViewModel.Utils;

namespace ViewModel.Entities.Guild
{
    /// <summary>
    /// A member of the lord's guild. Every change of a property raises <see cref="Changed"/>.
    /// </summary>
    public class GuildMember
    {
        private Player _player;
        private GuildRank _rank;
        private float _averagePeriodRaiting;
        private float _bestHeroRaitingToday;
        private string _bestHeroClassName;
        private string _bestHeroClassIcon;
        private int _investedResources;
        private int _takeTalentsCount;
        private int _donateTalentsCount;
        private bool _isNewMember;

        public event Action<GuildMember> Changed;

        public Player Player
        {
            get { return _player; }
            set { Set(ref _player, value); }
        }

        public GuildRank Rank
        {
            get { return _rank; }
            set { Set(ref _rank, value); }
        }

        /// <summary>
        /// The member's average rating over the period.
        /// </summary>
        public float AveragePeriodRaiting
        {
            get { return _averagePeriodRaiting; }
            set { Set(ref _averagePeriodRaiting, value); }
        }

        public float BestHeroRaitingToday
        {
            get { return _bestHeroRaitingToday; }
            set { Set(ref _bestHeroRaitingToday, value); }
        }

        public string BestHeroClassName
        {
            get { return _bestHeroClassName; }
            set { Set(ref _bestHeroClassName, value); }
        }

        public string BestHeroClassIcon
        {
            get { return _bestHeroClassIcon; }
            set { Set(ref _bestHeroClassIcon, value); }
        }

        /// <summary>
        /// The resources the member gave to the guild.
        /// </summary>
        public int InvestedResources
        {
            get { return _investedResources; }
            set { Set(ref _investedResources, value); }
        }

        /// <summary>
        /// The talents the member took from the bank today.
        /// </summary>
        public int TakeTalentsCount
        {
            get { return _takeTalentsCount; }
            set { Set(ref _takeTalentsCount, value); }
        }

        /// <summary>
        /// The talents the member put into the bank today.
        /// </summary>
        public int DonateTalentsCount
        {
            get { return _donateTalentsCount; }
            set { Set(ref _donateTalentsCount, value); }
        }

        /// <summary>
        /// Whether the member joined too lately to use the bank.
        /// </summary>
        public bool IsNewMember
        {
            get { return _isNewMember; }
            set { Set(ref _isNewMember, value); }
        }

        private void Set<T>(ref T field, T value)
        {
            if (!Fields.Assign(ref field, value))
                return;
            EventHelper.Invoke(Changed, this);
        }
    }
}
