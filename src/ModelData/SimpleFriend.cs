using ModelData.BasicTypes.Base;

namespace ModelData
{
    /// <summary>
    /// A player who asked to become a friend: known only by account id and nickname.
    /// </summary>
    public class SimpleFriend : ModelDataItem
    {
        public long person_uid;
        public string nickName;
    }
}
