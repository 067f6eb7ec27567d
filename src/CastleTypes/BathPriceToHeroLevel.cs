using System.Collections.Generic;

namespace CastleTypes
{
    /// <summary>
    /// What the bath costs by hero level: Silver[level - 1] for each hero in it.
    /// </summary>
    public class BathPriceToHeroLevel
    {
        public List<int> Silver = new List<int>();
    }
}
