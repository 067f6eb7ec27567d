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

        public GuildMember()
        {
            Person = new Friend();
        }
    }
}
