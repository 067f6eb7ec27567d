using CastleTypes;
using Lobby.Model.Enums;

namespace Lobby.Model.Auth
{
    /// <summary>
    /// The logged-in player as the login answer describes him, with the keys later requests and
    /// the battle program need.
    /// </summary>
    public class UserInfo : IUserInfo
    {
        private long _auid;
        private long _uid;
        private string _nickname;
        private PlayerFraction _fraction;
        private string _defaultFraction;
        private PlayerGender _gender;
        private string _originalSnId;
        private string _serverName;
        private string _loginKey;

        /// <summary>
        /// The player's account id, the one other players know him by.
        /// </summary>
        public long AUid
        {
            get { return _auid; }
            set { _auid = value; }
        }

        /// <summary>
        /// The player's id on the game server.
        /// </summary>
        public long Uid
        {
            get { return _uid; }
            set { _uid = value; }
        }

        public string Nickname
        {
            get { return _nickname; }
            set { _nickname = value; }
        }

        /// <summary>
        /// ANARCHY until the player has picked a side.
        /// </summary>
        public PlayerFraction Fraction
        {
            get { return _fraction; }
            set { _fraction = value; }
        }

        /// <summary>
        /// The side offered first when the player picks one: "N", "A" or "B".
        /// </summary>
        public string DefaultFraction
        {
            get { return _defaultFraction; }
            set { _defaultFraction = value; }
        }

        public PlayerGender Gender
        {
            get { return _gender; }
            set { _gender = value; }
        }

        public string OriginalSnId
        {
            get { return _originalSnId; }
            set { _originalSnId = value; }
        }

        public string ServerName
        {
            get { return _serverName; }
            set { _serverName = value; }
        }

        /// <summary>
        /// The key the server gave at login; the next start logs in with it.
        /// </summary>
        public string LoginKey
        {
            get { return _loginKey; }
            set { _loginKey = value; }
        }
    }
}
