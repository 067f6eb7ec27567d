using System;

namespace ViewModel.Models
{
    /// <summary>
    /// The rules of the talent library. Setting a value raises <see cref="Changed"/>.
    /// </summary>
    public class LibraryConfig
    {
        private int _requiredLevelForExclusiveTalents;
        private int _maxGuildTalentsOnHero;

        public event Action<LibraryConfig> Changed;

        /// <summary>
        /// The hero level exclusive talents can be put on from.
        /// </summary>
        public int RequiredLevelForExclusiveTalents
        {
            get { return _requiredLevelForExclusiveTalents; }
            set
            {
                if (_requiredLevelForExclusiveTalents == value)
                    return;
                _requiredLevelForExclusiveTalents = value;
                OnChanged();
            }
        }

        /// <summary>
        /// How many talents from the guild bank a hero may carry.
        /// </summary>
        public int MaxGuildTalentsOnHero
        {
            get { return _maxGuildTalentsOnHero; }
            set
            {
                if (_maxGuildTalentsOnHero == value)
                    return;
                _maxGuildTalentsOnHero = value;
                OnChanged();
            }
        }

        private void OnChanged()
        {
            var handler = Changed;
            if (handler != null)
                handler(this);
        }
    }
}
