using System.Collections.Generic;

namespace CastleTypes
{
    /// <summary>
    /// A hero class the player can hire; a hero of the model is of the class whose persistentId is
    /// its class name.
    /// </summary>
    public class Hero : CastleDB_BaseItem
    {
        public string heroName;

        /// <summary>
        /// The hire price in silver, the price in gold instead, and the lord level hiring needs.
        /// </summary>
        public int silverCost;

        public int goldCost;

        public int lordLevelRequire;

        public List<HeroSkin> skins;

        /// <summary>
        /// What the class is about, whether it deals physical damage, the stats that matter most
        /// to it (StatType names) and the sound the hero answers with.
        /// </summary>
        public string description;
        public bool physicalDamage;
        public List<string> importantStats;

        /// <summary>
        /// The hero's stats at the top level (StatType names).
        /// </summary>
        public List<StatValue> maxLevelStats;
        public string askSound;
    }
}
