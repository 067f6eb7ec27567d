using System.Collections.Generic;

namespace CastleTypes
{
    /// <summary>
    /// A secondary stat (a DerivativeStatType name): its base value plus each main stat (a
    /// StatType name) times its factor.
    /// </summary>
    public class DerivativeStat
    {
        public string stat;
        public float baseValue;
        public List<StatValue> factors;
    }
}
