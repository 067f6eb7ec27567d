using System.Collections.Generic;

namespace CastleTypes
{
    /// <summary>
    /// Fame the lord needs for each level, from level 1.
    /// </summary>
    public class LevelToFameTable
    {
        public List<int> Levels;
    }
}
