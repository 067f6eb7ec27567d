using System;
using ViewModel.Utils;

namespace ViewModel.Models
{
    /// <summary>
    /// The guard mode the lord is in (he may not play sessions until it ends).
    /// </summary>
    public class GuardModeInfo
    {
        private int _releaseTime;

        public event Action Changed;

        /// <summary>
        /// The time (as the lord's current time) the guard mode ends.
        /// </summary>
        public int ReleaseTime
        {
            get { return _releaseTime; }
            set
            {
                if (_releaseTime == value)
                    return;
                _releaseTime = value;
                EventHelper.Invoke(Changed);
            }
        }
    }
}
