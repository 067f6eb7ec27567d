using ModelData.BasicTypes.Base;

namespace ModelData
{
    /// <summary>
    /// An invitation into a guild: the guild and the player who sent it.
    /// </summary>
    public class GuildInvite : ModelDataItem
    {
        public long guildAuid;
        public string guildName;
        public long person_uid;
        public string nickName;
        /// <summary>
        /// The picture of the player who sent it.
        /// </summary>
        public string photoUrl;
    }
}
