using ModelData.BasicTypes.Base;

namespace ModelData
{
    /// <summary>
    /// A talent the player owns: its kind (the Id of a CastleTypes.Talent record) and the points
    /// it has gathered.
    /// </summary>
    public class Talent : ModelDataItem
    {
        public int PersistentId;
        public int Points;
    }
}
