using System.Collections.Generic;

namespace CastleTypes
{
    /// <summary>
    /// Stat points a hero gets at each level, from level 1.
    /// </summary>
    public class StatpointsToLevelTable
    {
        public List<int> StatPoints;
    }
}
