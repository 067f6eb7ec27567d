using ModelData.BasicTypes.Base;

namespace ModelData
{
    /// <summary>
    /// A player in the lord's guild.
    /// </summary>
    public class GuildMember : ModelDataItem
    {
        public Friend Person;

        /// <summary>
        /// The member's GuildRank, 0 to 3.
        /// </summary>
        public int rank;
        public float rating;
        public float bestHeroRating;
        /// <summary>
        /// The persistent id of the class of the member's best hero today.
        /// </summary>
        public string bestHeroClass;
        public int invested;
        public int takenTalents;
        public int donatedTalents;
        public bool newMember;

        public GuildMember()
        {
            Person = new Friend();
        }
    }
}
