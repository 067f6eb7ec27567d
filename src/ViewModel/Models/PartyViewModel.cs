using System;
using System.Collections.Generic;
using System.Linq;
using ViewModel.Entities;
using ViewModel.Utils;

namespace ViewModel.Models
{
    /// <summary>
    /// The lord's party (or the tambur, where two parties meet before a session): its members,
    /// owner, map and rating range.
    /// </summary>
    public class PartyViewModel : NotifiesList<PartyMember>
    {
        private PartyMember _owner;
        private Map _selectedMap;
        private RatingInterval _ratingInterval;
        private int _enemyReadyCounter;

        public event Action OwnerUpdated;

        public event Action<Map> SelectedMapChanged;

        public event Action RatingIntervalChanged;

        public event Action EnemyReadyCounterChanged;

        public PartyMember Owner
        {
            get { return _owner; }
            set
            {
                if (_owner == value)
                    return;
                _owner = value;
                EventHelper.Invoke(OwnerUpdated);
            }
        }

        /// <summary>
        /// The members who play against the owner.
        /// </summary>
        public IEnumerable<PartyMember> OwnerEnemies
        {
            get { return this.Where(m => m.EnemyToOwmer); }
        }

        /// <summary>
        /// The map the owner chose.
        /// </summary>
        public Map SelectedMap
        {
            get { return _selectedMap; }
            set
            {
                if (_selectedMap == value)
                    return;
                _selectedMap = value;
                EventHelper.Invoke(SelectedMapChanged, _selectedMap);
            }
        }

        /// <summary>
        /// Whether the owner chose to fill the teams with bots.
        /// </summary>
        public bool PlayWithBots { get; set; }

        /// <summary>
        /// The ratings of the heroes allowed in the tambur.
        /// </summary>
        public RatingInterval RatingInterval
        {
            get { return _ratingInterval; }
            set
            {
                _ratingInterval = value;
                EventHelper.Invoke(RatingIntervalChanged);
            }
        }

        /// <summary>
        /// How many of the enemy team are ready.
        /// </summary>
        public int EnemyReadyCounter
        {
            get { return _enemyReadyCounter; }
            set
            {
                if (_enemyReadyCounter == value)
                    return;
                _enemyReadyCounter = value;
                EventHelper.Invoke(EnemyReadyCounterChanged);
            }
        }

        /// <summary>
        /// The member who is the player with the given id, or null.
        /// </summary>
        public PartyMember GetById(long userId)
        {
            return this.FirstOrDefault(m => m.Player != null && m.Player.UserId == userId);
        }
    }
}
