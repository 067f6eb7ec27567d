using System.Collections.Generic;

namespace CastleTypes
{
    /// <summary>
    /// How the secondary stats follow from the main ones.
    /// </summary>
    public class DerivativeStats
    {
        public List<DerivativeStat> stats;
    }
}
