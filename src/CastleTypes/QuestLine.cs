using System.Collections.Generic;

namespace CastleTypes
{
    /// <summary>
    /// Quests given one after another.
    /// </summary>
    public class QuestLine : CastleDB_BaseItem
    {
        public List<Quest> quests;
    }
}
