using System.Collections.Generic;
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

        /// <summary>
        /// The party's players, the owner among them; null until the server sends them.
        /// </summary>
        public List<PartyMember> members;

        /// <summary>
        /// The players who invite the lord into their party and wait for his answer.
        /// </summary>
        public List<Friend> invites;

        /// <summary>
        /// In the tambur: how many of the enemy team are ready, how many of a team can be, and
        /// the ratings of the heroes allowed.
        /// </summary>
        public int enemy_ready;
        public int max_ready;
        public float rating_min;
        public float rating_max;
    }
}
