using System.Collections.Generic;

namespace CastleTypes
{
    /// <summary>
    /// Colours of hero force, by force.
    /// </summary>
    public class ForceColors
    {
        public List<ForceColor> forceColors;
    }
}
