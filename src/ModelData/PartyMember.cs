using ModelData.BasicTypes;

namespace ModelData
{
    /// <summary>
    /// A player in a party.
    /// </summary>
    public class PartyMember : ModelDataObject
    {
        public Friend person;

        public PartyMember()
        {
            person = new Friend();
        }
    }
}
