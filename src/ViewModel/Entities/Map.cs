using System;

namespace ViewModel.Entities
{
    /// <summary>
    /// A map a session can be played on.
    /// </summary>
    public class Map
    {
        private bool _isFirstWinAvaliable;

        /// <summary>
        /// Called with the map when <see cref="IsFirstWinAvaliable"/> changed.
        /// </summary>
        public Action<Map> FirstWinChanged;

        public string Name { get; set; }

        public string Icon { get; set; }

        public string Tooltip { get; set; }

        public MapType MapType { get; set; }

        public PartyMode PartyMode { get; set; }

        public bool Disabled { get; set; }

        /// <summary>
        /// Whether the map is open only for a time.
        /// </summary>
        public bool IsTimeLimited { get; set; }

        /// <summary>
        /// When a time-limited map closes.
        /// </summary>
        public DateTime ActiveUntill { get; set; }

        public bool CanBePlayedWithBots { get; set; }

        public bool CanUseSkins { get; set; }

        /// <summary>
        /// The energy a hero needs for the map.
        /// </summary>
        public float EnduranceGain { get; set; }

        public int TeamSize { get; set; }

        public int MinTeamSize { get; set; }

        /// <summary>
        /// The largest party that may go without a full team.
        /// </summary>
        public int MaxIncompleteTeamSize { get; set; }

        public int RequiredHeroForce { get; set; }

        /// <summary>
        /// The hero the map gives the player instead of his own, or null.
        /// </summary>
        public Hero OverrideHero { get; set; }

        public string FirstWinIcon { get; set; }

        public string FirstWinTooltip { get; set; }

        /// <summary>
        /// Whether the first win of the day on the map still gives its bonus.
        /// </summary>
        public bool IsFirstWinAvaliable
        {
            get { return _isFirstWinAvaliable; }
            set
            {
                if (_isFirstWinAvaliable == value)
                    return;
                _isFirstWinAvaliable = value;
                var handler = FirstWinChanged;
                if (handler != null)
                    handler(this);
            }
        }
    }
}
