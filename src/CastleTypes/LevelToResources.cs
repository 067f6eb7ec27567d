using System.Collections.Generic;

namespace CastleTypes
{
    /// <summary>
    /// Resources the lord gets at each level, from level 1.
    /// </summary>
    public class LevelToResources
    {
        public List<ResourceTable> Levels;
    }
}
