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
        /// The running cycle (production or bath cycle, tavern quest), when it started by the
        /// server's clock, and the amount a custom cycle makes or the crystals a transmutation turns.
        /// </summary>
        public int Cycle;
        public long StartTime;
        public int CustomValue;

        /// <summary>
        /// The Ids of the talents a transmutation made, in the player's inventory until collected.
        /// </summary>
        public List<long> CraftedTalents = new List<long>();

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
