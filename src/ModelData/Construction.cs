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

        public Construction()
        {
            Position = new ConstructionPosition(this);
        }
    }
}
