using ModelData.BasicTypes.Base;

namespace ModelData
{
    /// <summary>
    /// Another player the lord knows: a friend, a party member or a guild member.
    /// </summary>
    public class Friend : ModelDataItem
    {
        /// <summary>
        /// The player's account id.
        /// </summary>
        public long person_uid;
        public string nickName;
        public string photoUrl;
        public bool online;
        public int fame;
        public bool isFavorite;
        public FriendSide side;

        /// <summary>
        /// When the player last left the game, in the server's seconds.
        /// </summary>
        public int lastLogoutTime;
    }
}
