using ModelData.BasicTypes;

namespace ModelData
{
    /// <summary>
    /// A party the lord is in; party_uid is 0 while there is none.
    /// </summary>
    public class PartyData : ModelDataObject
    {
        public long party_uid;

        /// <summary>
        /// Null until the server names the party's owner.
        /// </summary>
        public PartyMember owner;
    }
}
