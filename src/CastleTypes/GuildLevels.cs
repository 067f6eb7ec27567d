using System.Collections.Generic;

namespace CastleTypes
{
    /// <summary>
    /// What each guild level needs and gives, from the first level.
    /// </summary>
    public class GuildLevels
    {
        public List<GuildLevelDesc> levels;
    }
}
