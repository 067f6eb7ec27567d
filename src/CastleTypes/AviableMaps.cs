using System.Collections.Generic;

namespace CastleTypes
{
    /// <summary>
    /// The maps the player can queue for.
    /// </summary>
    public class AviableMaps
    {
        public List<AdvMapDescription> maps;
    }
}
