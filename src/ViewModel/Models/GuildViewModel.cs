using System;
using System.Collections.Generic;
using ViewModel.Entities;
using ViewModel.Entities.Guild;
using ViewModel.Utils;

namespace ViewModel.Models
{
    /// <summary>
    /// The lord's guild: its data, members, invitations, gifts, bank and levels. A change of the
    /// guild's data raises <see cref="Changed"/>.
    /// </summary>
    public class GuildViewModel
    {
        private bool _exist;
        private bool _waitingCreation;
        private string _shortName;
        private string _fullName;
        private string _emblemUrl;
        private string _messageOfTheDay;
        private int _raiting;
        private int _raitingToday;
        private int _raitingYesterday;
        private int _clanWarRaiting;
        private int _place;
        private int _maxGuildSize;
        private int _topPlayersCount;
        private ResourcePack _renamePrice = new ResourcePack();
        private DateTime _dayToStartPremium;
        private bool _isCanStartPremium;

        public GuildViewModel()
        {
            Members = new GuildMemberList();
            Invites = new NotifiesList<GuildInvite>();
            Investments = new NotifiesList<GuildInvestment>();
            GuildBank = new GuildBank();
            GuildExperienceInfo = new GuildExperienceInfo();
            GuildLevels = new List<GuildLevel>();
        }

        public event Action Changed;

        /// <summary>
        /// Whether the lord is in a guild.
        /// </summary>
        public bool Exist
        {
            get { return _exist; }
            set { Set(ref _exist, value); }
        }

        /// <summary>
        /// Whether the guild was asked for and is not made yet.
        /// </summary>
        public bool WaitingCreation
        {
            get { return _waitingCreation; }
            set { Set(ref _waitingCreation, value); }
        }

        /// <summary>
        /// The guild tag.
        /// </summary>
        public string ShortName
        {
            get { return _shortName; }
            set { Set(ref _shortName, value); }
        }

        public string FullName
        {
            get { return _fullName; }
            set { Set(ref _fullName, value); }
        }

        public string EmblemUrl
        {
            get { return _emblemUrl; }
            set { Set(ref _emblemUrl, value); }
        }

        public string MessageOfTheDay
        {
            get { return _messageOfTheDay; }
            set { Set(ref _messageOfTheDay, value); }
        }

        public int Raiting
        {
            get { return _raiting; }
            set { Set(ref _raiting, value); }
        }

        public int RaitingToday
        {
            get { return _raitingToday; }
            set { Set(ref _raitingToday, value); }
        }

        public int RaitingYesterday
        {
            get { return _raitingYesterday; }
            set { Set(ref _raitingYesterday, value); }
        }

        /// <summary>
        /// The rating today from the clan war.
        /// </summary>
        public int ClanWarRaiting
        {
            get { return _clanWarRaiting; }
            set { Set(ref _clanWarRaiting, value); }
        }

        /// <summary>
        /// The place among the guilds of the world.
        /// </summary>
        public int Place
        {
            get { return _place; }
            set { Set(ref _place, value); }
        }

        public int MaxGuildSize
        {
            get { return _maxGuildSize; }
            set { Set(ref _maxGuildSize, value); }
        }

        /// <summary>
        /// How many best members count for the rating.
        /// </summary>
        public int TopPlayersCount
        {
            get { return _topPlayersCount; }
            set { Set(ref _topPlayersCount, value); }
        }

        public ResourcePack RenamePrice
        {
            get { return _renamePrice; }
            set { Set(ref _renamePrice, value); }
        }

        /// <summary>
        /// From when (UTC) the guild premium can be started again.
        /// </summary>
        public DateTime DayToStartPremium
        {
            get { return _dayToStartPremium; }
            set { Set(ref _dayToStartPremium, value); }
        }

        public bool IsCanStartPremium
        {
            get { return _isCanStartPremium; }
            set { Set(ref _isCanStartPremium, value); }
        }

        public GuildMemberList Members { get; private set; }

        /// <summary>
        /// The guilds that invite the lord.
        /// </summary>
        public NotifiesList<GuildInvite> Invites { get; private set; }

        public NotifiesList<GuildInvestment> Investments { get; private set; }

        public GuildBank GuildBank { get; private set; }

        public GuildExperienceInfo GuildExperienceInfo { get; private set; }

        public List<GuildLevel> GuildLevels { get; private set; }

        /// <summary>
        /// The higher rank first, then by nickname.
        /// </summary>
        public static int CompareGuildMembers(GuildMember x, GuildMember y)
        {
            int result = y.Rank.CompareTo(x.Rank);
            return result != 0 ? result : string.Compare(x.Player.NickName, y.Player.NickName, StringComparison.CurrentCultureIgnoreCase);
        }

        private void Set<T>(ref T field, T value)
        {
            if (!Fields.Assign(ref field, value))
                return;
            EventHelper.Invoke(Changed);
        }
    }
}
