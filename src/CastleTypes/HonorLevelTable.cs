using System.Collections.Generic;

namespace CastleTypes
{
    /// <summary>
    /// Honor needed for each honor level and its rewards.
    /// </summary>
    public class HonorLevelTable
    {
        /// <summary>
        /// The honor each level starts at, lowest level first.
        /// </summary>
        public List<int> Levels = new List<int>();
    }
}
