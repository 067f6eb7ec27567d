using System;
using ViewModel.Utils;

namespace ViewModel.Entities
{
    /// <summary>
    /// A member of the lord's party (or of the tambur): the player and the hero he brings. Every change of a property raises <see cref="Changed"/>.
    /// </summary>
    public class PartyMember
    {
        private Player _player;
        private long _partyID;
        private MemberState _memberState;
        private bool _enemyToOwmer;
        private int _heroClassId;
        private string _heroImage;
        private int _heroLevel;
        private int _force;
        private float _raiting;
        private HeroRankDescription _heroRankDescription;
        private float[] _forceColor = { 1f, 1f, 1f };
        private int _bannedEndTime;

        public Player Player
        {
            get { return _player; }
            set { Set(ref _player, value); }
        }

        /// <summary>
        /// The party the member came with.
        /// </summary>
        public long PartyID
        {
            get { return _partyID; }
            set { Set(ref _partyID, value); }
        }

        public MemberState MemberState
        {
            get { return _memberState; }
            set { Set(ref _memberState, value); }
        }

        /// <summary>
        /// Whether the member plays against the party owner.
        /// </summary>
        public bool EnemyToOwmer
        {
            get { return _enemyToOwmer; }
            set { Set(ref _enemyToOwmer, value); }
        }

        /// <summary>
        /// The class of the hero picked; 0 before the pick.
        /// </summary>
        public int HeroClassId
        {
            get { return _heroClassId; }
            set { Set(ref _heroClassId, value); }
        }

        public string HeroImage
        {
            get { return _heroImage; }
            set { Set(ref _heroImage, value); }
        }

        public int HeroLevel
        {
            get { return _heroLevel; }
            set { Set(ref _heroLevel, value); }
        }

        public int Force
        {
            get { return _force; }
            set { Set(ref _force, value); }
        }

        public float Raiting
        {
            get { return _raiting; }
            set { Set(ref _raiting, value); }
        }

        public HeroRankDescription HeroRankDescription
        {
            get { return _heroRankDescription; }
            set { Set(ref _heroRankDescription, value); }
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
        /// When (as the lord's current time) the member's ban from sessions ends; 0 when not banned.
        /// </summary>
        public int BannedEndTime
        {
            get { return _bannedEndTime; }
            set { Set(ref _bannedEndTime, value); }
        }

        public event Action<PartyMember> Changed;

        private void Set<T>(ref T field, T value)
        {
            if (!Fields.Assign(ref field, value))
                return;
            EventHelper.Invoke(Changed, this);
        }
    }
}
