using System.Collections.Generic;

namespace CastleTypes
{
    /// <summary>
    /// Maps grouped for the maps window: those a party may play together, and those where a party
    /// plays against a party (persistent ids).
    /// </summary>
    public class GroupMaps
    {
        public List<string> partyMaps = new List<string>();
        public List<string> tamburMaps = new List<string>();
    }
}
