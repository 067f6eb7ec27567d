using System.Collections.Generic;

namespace CastleTypes
{
    /// <summary>
    /// Every hero class of the game.
    /// </summary>
    public class HeroesTable
    {
        public List<Hero> heroes;
    }
}
