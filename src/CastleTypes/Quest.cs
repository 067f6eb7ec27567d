using System.Collections.Generic;

namespace CastleTypes
{
    /// <summary>
    /// A quest the player is given; it is done when each objective reaches its value.
    /// </summary>
    public class Quest : CastleDB_BaseItem
    {
        public string caption;
        public string description;

        /// <summary>
        /// What the quest giver says when he offers the quest.
        /// </summary>
        public List<string> phrases;
        public List<DBQuestObjective> objectives;

        /// <summary>
        /// What completing the quest gives: resources, heroes, talents, building plans, and a hero
        /// chosen at random among randomHeroes.
        /// </summary>
        public int rewardSilver;
        public int rewardGold;
        public List<Hero> rewardHeroes;
        public List<Talent> rewardTalents;
        public List<Constructon> rewardBuildings;
        public List<Hero> randomHeroes;
    }
}
