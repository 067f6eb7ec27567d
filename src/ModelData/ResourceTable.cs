using ModelData.BasicTypes;

namespace ModelData
{
    /// <summary>
    /// The amount of each currency and resource the player has. The resource fields are named as
    /// CastleResources names them.
    /// </summary>
    public class ResourceTable : ModelDataObject
    {
        public int Silver;
        public int Gold;
        public int Crystal;

        /// <summary>
        /// Population the lord's buildings take.
        /// </summary>
        public int Population;
        public int Resource1;
        public int Resource2;
        public int Resource3;
        public int Resource4;
        public int Resource5;
        public int Resource6;
        public int ResourceUpgradePoint;
        public int ResourceMagicEssence;

        public ResourceTable()
        {
        }

        public ResourceTable(ModelDataObject owner, string name)
            : base(owner, name)
        {
        }
    }
}
