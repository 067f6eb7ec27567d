using System.Collections.Generic;

namespace CastleTypes
{
    /// <summary>
    /// Quests given one after another.
    /// </summary>
    public class QuestLine : CastleDB_BaseItem
    {
        public List<Quest> quests;

        /// <summary>
        /// The line's name, and the quest giver (name and portrait) of its quests.
        /// </summary>
        public string caption;
        public string npcName;
        public string npcIcon;
    }
}
