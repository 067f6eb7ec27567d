using System.Collections.Generic;

namespace ModelData
{
    /// <summary>
    /// What the server switches off for paying: buildings whose plans are not sold.
    /// </summary>
    public class MonetizationDisablers
    {
        public List<string> disabledBuildings = new List<string>();
    }
}
