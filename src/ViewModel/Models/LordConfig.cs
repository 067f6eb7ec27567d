using System;

using ViewModel.Utils;

namespace ViewModel.Models
{
    /// <summary>
    /// Settings of the game that change what the lord may do. Setting a value raises
    /// <see cref="Changed"/>.
    /// </summary>
    public class LordConfig
    {
        private bool _isTournamentMode;
        private bool _isEnemyPortaitsDisabled;
        private int _requiredLevelForTalentUpgrade;

        public event Action<LordConfig> Changed;

        /// <summary>
        /// Whether the client runs in tournament mode (fixed heroes, no economy).
        /// </summary>
        public bool IsTournamentMode
        {
            get { return _isTournamentMode; }
            set { Set(ref _isTournamentMode, value); }
        }

        public bool IsEnemyPortaitsDisabled
        {
            get { return _isEnemyPortaitsDisabled; }
            set { Set(ref _isEnemyPortaitsDisabled, value); }
        }

        /// <summary>
        /// The lord level talents can be upgraded from.
        /// </summary>
        public int RequiredLevelForTalentUpgrade
        {
            get { return _requiredLevelForTalentUpgrade; }
            set { Set(ref _requiredLevelForTalentUpgrade, value); }
        }

        private void Set<T>(ref T field, T value)
        {
            if (!Fields.Assign(ref field, value))
                return;
            var handler = Changed;
            if (handler != null)
                handler(this);
        }
    }
}
