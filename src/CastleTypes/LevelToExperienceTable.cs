using System.Collections.Generic;

namespace CastleTypes
{
    /// <summary>
    /// Experience a hero needs for each level, from level 1.
    /// </summary>
    public class LevelToExperienceTable
    {
        public List<int> Levels;
    }
}
