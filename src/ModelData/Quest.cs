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

        /// <summary>
        /// Whether the player took the quest; a quest given but not taken waits for his accept.
        /// </summary>
        public bool accepted;

        public List<Objective> objectives = new List<Objective>();
    }
}
