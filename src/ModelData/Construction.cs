using System.Collections.Generic;
using ModelData.BasicTypes.Base;

namespace ModelData
{
    /// <summary>
    /// A building the player owns: its plan (the Id of a Constructon record), where it stands, its
    /// level and what it is producing.
    /// </summary>
    public class Construction : ModelDataItem
    {
        public int PersistentId;
        public ConstructionPosition Position;
        public int Level;
        public ProductionState ProductionState;

        /// <summary>
        /// The Ids of the heroes and the person_uids of the friends working in the building.
        /// </summary>
        public List<long> HeroesInBuilding = new List<long>();
        public List<long> FriendsInBuilding = new List<long>();

        public Construction()
        {
            Position = new ConstructionPosition(this);
        }
    }
}
