using System;
using ViewModel.Entities;
using ViewModel.Utils;

namespace ViewModel.Models
{
    /// <summary>
    /// The lord: who he is, his level, resources, account and payment state, and the game time.
    /// Each group of properties raises its own event when a value changes.
    /// </summary>
    public class LordViewModel
    {
        private long _userId;
        private string _userIrcId;
        private string _userName;
        private FractionType _fraction;
        private Gender _gender;
        private string _avatarImage;
        private int _levelProgressStart;
        private int _levelProgressCurrent;
        private int _levelProgressMax;
        private bool _maneuvers;
        private ResourcePack _resources = new ResourcePack();
        private ResourcePack _maxResources = new ResourcePack();
        private BillingState _billingState;
        private BillingState _steamBillingState;
        private BillingState _garrezaBillingState;
        private bool _isConnectionLost;
        private string _payUrl;
        private string _garrezaPayServer;
        private bool _waitingResponseChangeFaction;
        private bool _waitingResponseChangeNick;
        private int _fractionChangedTimes;
        private int _freeFractionChanges;
        private int _costFractionChanges;
        private int _nickChangedTimes;
        private int _freeNickChanges;
        private int _costNickChanges;
        private bool _canChangeToAdornia;
        private bool _canChangeToDoct;
        private int _currentReportsCount;
        private int _maxReportsCount;
        private int _level;
        private int _currentTime;

        public LordViewModel()
        {
            LordConfig = new LordConfig();
            PremiumInfo = new PremiumInfo();
            FreeSkipsInfo = new FreeSkipsInfo();
            GuardModeInfo = new GuardModeInfo();
            LordLevelRewardsInfo = new LordLevelRewardsInfo();
            LordStats = new LordStats();
            ReportTypes = new ReportTypes();
        }

        /// <summary>
        /// Raised when who the lord is changed (id, name, faction, gender, avatar).
        /// </summary>
        public event Action IdentityUpdated;

        /// <summary>
        /// Raised when the lord's level, its progress or the manoeuvres setting changed.
        /// </summary>
        public event Action RPGUpdated;

        /// <summary>
        /// Raised when the lord's resources or their limits changed.
        /// </summary>
        public event Action ResourcesUpdated;

        /// <summary>
        /// Raised when a payment state or the connection changed.
        /// </summary>
        public event Action BillingStatusChanged;

        /// <summary>
        /// Raised when an account change was asked for or answered, or its price or count changed.
        /// </summary>
        public event Action WaitingBillingResponseStatusChanged;

        /// <summary>
        /// Raised when the number of complaints the lord may send changed.
        /// </summary>
        public event Action ReportCountChanged;

        /// <summary>
        /// Raised when the lord's level changed (after RPGUpdated).
        /// </summary>
        public event Action LordLevelChange;

        /// <summary>
        /// Raised with the new game time.
        /// </summary>
        public event Action<int> TimeChanged;

        public long UserId
        {
            get { return _userId; }
            set { Set(ref _userId, value, IdentityUpdated); }
        }

        /// <summary>
        /// The lord's id in the chat.
        /// </summary>
        public string UserIrcId
        {
            get { return _userIrcId; }
            set { Set(ref _userIrcId, value, IdentityUpdated); }
        }

        public string UserName
        {
            get { return _userName; }
            set { Set(ref _userName, value, IdentityUpdated); }
        }

        public FractionType Fraction
        {
            get { return _fraction; }
            set { Set(ref _fraction, value, IdentityUpdated); }
        }

        public Gender Gender
        {
            get { return _gender; }
            set { Set(ref _gender, value, IdentityUpdated); }
        }

        public string AvatarImage
        {
            get { return _avatarImage; }
            set { Set(ref _avatarImage, value, IdentityUpdated); }
        }

        /// <summary>
        /// The fame the current level starts at.
        /// </summary>
        public int LevelProgressStart
        {
            get { return _levelProgressStart; }
            set { Set(ref _levelProgressStart, value, RPGUpdated); }
        }

        public int LevelProgressCurrent
        {
            get { return _levelProgressCurrent; }
            set { Set(ref _levelProgressCurrent, value, RPGUpdated); }
        }

        /// <summary>
        /// The fame the next level starts at.
        /// </summary>
        public int LevelProgressMax
        {
            get { return _levelProgressMax; }
            set { Set(ref _levelProgressMax, value, RPGUpdated); }
        }

        /// <summary>
        /// Whether the lord plays manoeuvres (training sessions).
        /// </summary>
        public bool Maneuvers
        {
            get { return _maneuvers; }
            set { Set(ref _maneuvers, value, RPGUpdated); }
        }

        public ResourcePack Resources
        {
            get { return _resources; }
            set { Set(ref _resources, value, ResourcesUpdated); }
        }

        /// <summary>
        /// The most of each resource the lord can keep.
        /// </summary>
        public ResourcePack MaxResources
        {
            get { return _maxResources; }
            set { Set(ref _maxResources, value, ResourcesUpdated); }
        }

        public BillingState BillingState
        {
            get { return _billingState; }
            set { Set(ref _billingState, value, BillingStatusChanged); }
        }

        public BillingState SteamBillingState
        {
            get { return _steamBillingState; }
            set { Set(ref _steamBillingState, value, BillingStatusChanged); }
        }

        public BillingState GarrezaBillingState
        {
            get { return _garrezaBillingState; }
            set { Set(ref _garrezaBillingState, value, BillingStatusChanged); }
        }

        public bool IsConnectionLost
        {
            get { return _isConnectionLost; }
            set { Set(ref _isConnectionLost, value, BillingStatusChanged); }
        }

        /// <summary>
        /// The page where gold is bought.
        /// </summary>
        public string PayUrl
        {
            get { return _payUrl; }
            set { Set(ref _payUrl, value, BillingStatusChanged); }
        }

        /// <summary>
        /// The Garreza payment page.
        /// </summary>
        public string GarrezaPayServer
        {
            get { return _garrezaPayServer; }
            set { Set(ref _garrezaPayServer, value, BillingStatusChanged); }
        }

        public bool WaitingResponseChangeFaction
        {
            get { return _waitingResponseChangeFaction; }
            set { Set(ref _waitingResponseChangeFaction, value, WaitingBillingResponseStatusChanged); }
        }

        public bool WaitingResponseChangeNick
        {
            get { return _waitingResponseChangeNick; }
            set { Set(ref _waitingResponseChangeNick, value, WaitingBillingResponseStatusChanged); }
        }

        public int FractionChangedTimes
        {
            get { return _fractionChangedTimes; }
            set { Set(ref _fractionChangedTimes, value, WaitingBillingResponseStatusChanged); }
        }

        public int FreeFractionChanges
        {
            get { return _freeFractionChanges; }
            set { Set(ref _freeFractionChanges, value, WaitingBillingResponseStatusChanged); }
        }

        /// <summary>
        /// The gold a faction change costs past the free ones.
        /// </summary>
        public int CostFractionChanges
        {
            get { return _costFractionChanges; }
            set { Set(ref _costFractionChanges, value, WaitingBillingResponseStatusChanged); }
        }

        public int NickChangedTimes
        {
            get { return _nickChangedTimes; }
            set { Set(ref _nickChangedTimes, value, WaitingBillingResponseStatusChanged); }
        }

        public int FreeNickChanges
        {
            get { return _freeNickChanges; }
            set { Set(ref _freeNickChanges, value, WaitingBillingResponseStatusChanged); }
        }

        /// <summary>
        /// The gold a nickname change costs past the free ones.
        /// </summary>
        public int CostNickChanges
        {
            get { return _costNickChanges; }
            set { Set(ref _costNickChanges, value, WaitingBillingResponseStatusChanged); }
        }

        public bool CanChangeToAdornia
        {
            get { return _canChangeToAdornia; }
            set { Set(ref _canChangeToAdornia, value, WaitingBillingResponseStatusChanged); }
        }

        public bool CanChangeToDoct
        {
            get { return _canChangeToDoct; }
            set { Set(ref _canChangeToDoct, value, WaitingBillingResponseStatusChanged); }
        }

        /// <summary>
        /// The complaints the lord may still send.
        /// </summary>
        public int CurrentReportsCount
        {
            get { return _currentReportsCount; }
            set { Set(ref _currentReportsCount, value, ReportCountChanged); }
        }

        public int MaxReportsCount
        {
            get { return _maxReportsCount; }
            set { Set(ref _maxReportsCount, value, ReportCountChanged); }
        }

        public int Level
        {
            get { return _level; }
            set
            {
                if (_level == value)
                    return;
                _level = value;
                EventHelper.Invoke(RPGUpdated);
                EventHelper.Invoke(LordLevelChange);
            }
        }

        /// <summary>
        /// The game time in seconds.
        /// </summary>
        public int CurrentTime
        {
            get { return _currentTime; }
            set
            {
                if (_currentTime == value)
                    return;
                _currentTime = value;
                EventHelper.Invoke(TimeChanged, _currentTime);
            }
        }

        /// <summary>
        /// Whether purchases ask the player to confirm.
        /// </summary>
        public bool IsNeedToShowBuyConfirmation { get; set; }

        public LordConfig LordConfig { get; private set; }

        public PremiumInfo PremiumInfo { get; private set; }

        public FreeSkipsInfo FreeSkipsInfo { get; private set; }

        public GuardModeInfo GuardModeInfo { get; private set; }

        public LordLevelRewardsInfo LordLevelRewardsInfo { get; private set; }

        public LordStats LordStats { get; private set; }

        public ReportTypes ReportTypes { get; private set; }

        /// <summary>
        /// The lord's own data, as the texts that show it read it.
        /// </summary>
        public LordViewModel LordInfo
        {
            get { return this; }
        }

        /// <summary>
        /// Whether the lord's resources pay the price.
        /// </summary>
        public bool CanBuy(ResourcePack price)
        {
            return _resources.MoreThan(price);
        }

        private static void Set<T>(ref T field, T value, Action changed)
        {
            if (!Fields.Assign(ref field, value))
                return;
            EventHelper.Invoke(changed);
        }
    }
}
