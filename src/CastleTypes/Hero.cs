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
    }
}
