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
        public List<HeroSkin> skins;
    }
}
