using System.Collections.Generic;

namespace CastleTypes
{
    /// <summary>
    /// The ranks heroes reach by rating.
    /// </summary>
    public class HeroRanks
    {
        public List<HeroRank> ranks;
    }
}
