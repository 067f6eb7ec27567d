using System;
using System.Collections.Generic;
using ViewModel.Utils;

namespace ViewModel.Entities.Guild
{
    /// <summary>
    /// The guild's level and experience.
    /// </summary>
    public class GuildExperienceInfo
    {
        private int _level;
        private int _experience;

        public GuildExperienceInfo()
        {
            LevelToExperience = new List<int>();
        }

        public event Action Changed;

        /// <summary>
        /// The guild level, 0 for the first one.
        /// </summary>
        public int Level
        {
            get { return _level; }
            set
            {
                if (_level == value)
                    return;
                _level = value;
                EventHelper.Invoke(Changed);
            }
        }

        public int Experience
        {
            get { return _experience; }
            set
            {
                if (_experience == value)
                    return;
                _experience = value;
                EventHelper.Invoke(Changed);
            }
        }

        /// <summary>
        /// The experience each level starts at.
        /// </summary>
        public List<int> LevelToExperience { get; private set; }
    }
}
