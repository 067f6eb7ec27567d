using ModelData.BasicTypes.Base;

namespace ModelData
{
    /// <summary>
    /// A hero skin the player owns; PersistentId is the Id of its CastleTypes.HeroSkin record.
    /// </summary>
    public class Skin : ModelDataItem
    {
        public int PersistentId;
    }
}
