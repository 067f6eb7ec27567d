using System;
using ViewModel.Utils;

namespace ViewModel.Entities
{
    /// <summary>
    /// Another player as the lord sees him (a friend, a party or guild member). Every change of a
    /// property raises <see cref="PlayerUpdated"/>.
    /// </summary>
    public class Player
    {
        private long _userId;
        private string _ircId;
        private string _nickName;
        private string _shortNickName;
        private string _avatarUrl;
        private FractionType _fraction;
        private int _level;
        private bool _isOnline;
        private PlayerStatus _status;
        private PlayerPartyStatus _partyStatus;
        private PlayerRelationType _relationType;
        private bool _isWorking;
        private bool _isGoodWorker;
        private bool _isInGuild;
        private int _lastLogoutTime;

        public event Action<Player> PlayerUpdated;

        public long UserId
        {
            get { return _userId; }
            set { Set(ref _userId, value); }
        }

        /// <summary>
        /// The player's id in the chat.
        /// </summary>
        public string IrcId
        {
            get { return _ircId; }
            set { Set(ref _ircId, value); }
        }

        public string NickName
        {
            get { return _nickName; }
            set { Set(ref _nickName, value); }
        }

        /// <summary>
        /// The nickname as shown in lists and dialogs.
        /// </summary>
        public string ShortNickName
        {
            get { return _shortNickName; }
            set { Set(ref _shortNickName, value); }
        }

        public string AvatarUrl
        {
            get { return _avatarUrl; }
            set { Set(ref _avatarUrl, value); }
        }

        public FractionType Fraction
        {
            get { return _fraction; }
            set { Set(ref _fraction, value); }
        }

        public int Level
        {
            get { return _level; }
            set { Set(ref _level, value); }
        }

        public bool IsOnline
        {
            get { return _isOnline; }
            set { Set(ref _isOnline, value); }
        }

        public PlayerStatus Status
        {
            get { return _status; }
            set { Set(ref _status, value); }
        }

        public PlayerPartyStatus PartyStatus
        {
            get { return _partyStatus; }
            set { Set(ref _partyStatus, value); }
        }

        public PlayerRelationType RelationType
        {
            get { return _relationType; }
            set { Set(ref _relationType, value); }
        }

        /// <summary>
        /// Whether the player works in one of the lord's buildings.
        /// </summary>
        public bool IsWorking
        {
            get { return _isWorking; }
            set { Set(ref _isWorking, value); }
        }

        public bool IsGoodWorker
        {
            get { return _isGoodWorker; }
            set { Set(ref _isGoodWorker, value); }
        }

        public bool IsInGuild
        {
            get { return _isInGuild; }
            set { Set(ref _isInGuild, value); }
        }

        /// <summary>
        /// When the player last left the game (as the lord's current time).
        /// </summary>
        public int LastLogoutTime
        {
            get { return _lastLogoutTime; }
            set { Set(ref _lastLogoutTime, value); }
        }

        protected void Set<T>(ref T field, T value)
        {
            if (!Fields.Assign(ref field, value))
                return;
            EventHelper.Invoke(PlayerUpdated, this);
        }
    }
}
