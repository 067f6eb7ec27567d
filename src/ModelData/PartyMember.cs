using ModelData.BasicTypes;

namespace ModelData
{
    /// <summary>
    /// A player in a party, with the hero he picked (its class's persistent id, 0 while none),
    /// his state (0 pending, 1 loading, 2 in matchmaking, 3 waiting for the match, 4 ready) and
    /// whether he plays against the owner.
    /// </summary>
    public class PartyMember : ModelDataObject
    {
        public Friend person;
        public int hero;
        public int hero_level;
        public int force;
        public float raiting;
        public int state;
        public bool enemy;

        public PartyMember()
        {
            person = new Friend();
        }
    }
}
