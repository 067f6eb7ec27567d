using System.Collections.Generic;

namespace CastleTypes
{
    /// <summary>
    /// A quest the player is given; it is done when each objective reaches its value.
    /// </summary>
    public class Quest : CastleDB_BaseItem
    {
        public string caption;
        public List<DBQuestObjective> objectives;
    }
}
