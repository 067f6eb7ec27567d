/*
 * Holds the login data, fixed at construction; all five values are read-only and returned exactly
 * as passed, null included, with no checks.
 */
using Lobby.Model.Enums;

namespace ModelData.Network
{
    /// <summary>
    /// What the player logs in with. Secret also goes to the battle program the client starts.
    /// </summary>
    public class LoginInfo
    {
        private readonly AuthorizationType _authorizationType;
        private readonly string _login;
        private readonly string _token;
        private readonly string _token2;
        private readonly string _secret;

        /// <summary>
        /// All four strings share a type, so swapped arguments still compile; keep the order login,
        /// token, token2, secret.
        /// </summary>
        public LoginInfo(AuthorizationType authorizationType, string login, string token, string token2, string secret)
        {
            _authorizationType = authorizationType;
            _login = login;
            _token = token;
            _token2 = token2;
            _secret = secret;
        }

        public AuthorizationType AuthorizationType
        {
            get { return _authorizationType; }
        }

        public string Login
        {
            get { return _login; }
        }

        public string Token
        {
            get { return _token; }
        }

        public string Token2
        {
            get { return _token2; }
        }

        public string Secret
        {
            get { return _secret; }
        }
    }
}
