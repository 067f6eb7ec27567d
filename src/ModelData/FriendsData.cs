using ModelData.BasicTypes;

namespace ModelData
{
    /// <summary>
    /// The lord's friends, sent apart from the model as a JSON array.
    /// </summary>
    public class FriendsData : Keeper<Friend>
    {
        public FriendsData()
            : base(null, null)
        {
        }
    }
}
