/*
 * Holds three values of the premium account, and each setter raises the one Changed event, so a
 * listener learns only that something changed and must read all three again.
 */
using System;
using ViewModel.Utils;

namespace ViewModel.Models
{
    /// <summary>
    /// The lord's premium account. Setting a value raises <see cref="Changed"/>.
    /// </summary>
    public class PremiumInfo
    {
        private bool _isActive;
        private DateTime _activeUntill;
        private long _premiumLeft;

        public event Action Changed;

        public bool IsActive
        {
            get { return _isActive; }
            set
            {
                if (_isActive == value)
                    return;
                _isActive = value;
                EventHelper.Invoke(Changed);
            }
        }

        public DateTime ActiveUntill
        {
            get { return _activeUntill; }
            set
            {
                // DateTime == compares ticks only, so a value that differs only in Kind counts as
                // unchanged and raises nothing.
                if (_activeUntill == value)
                    return;
                _activeUntill = value;
                EventHelper.Invoke(Changed);
            }
        }

        /// <summary>
        /// The seconds of premium left.
        /// </summary>
        public long PremiumLeft
        {
            get { return _premiumLeft; }
            set
            {
                if (_premiumLeft == value)
                    return;
                _premiumLeft = value;
                EventHelper.Invoke(Changed);
            }
        }
    }
}
