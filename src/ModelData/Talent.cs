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

        /// <summary>
        /// The Id of the player's hero the talent is bound to; 0 for none.
        /// </summary>
        public long Soulbound;

        /// <summary>
        /// The hero's action bar slot of a talent in his set; -1 for none.
        /// </summary>
        public int ActionBarIndex = -1;
    }
}
