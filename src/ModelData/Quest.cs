using System.Collections.Generic;
using ModelData.BasicTypes.Base;

namespace ModelData
{
    /// <summary>
    /// A quest the player has taken: persistentId is the Id of its CastleTypes.Quest record.
    /// </summary>
    public class Quest : ModelDataItem
    {
        public int persistentId;
        public List<Objective> objectives = new List<Objective>();
    }
}
