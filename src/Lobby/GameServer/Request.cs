using System.Collections.Generic;
using System.Text.Json;

namespace Lobby.GameServer
{
    /// <summary>
    /// One call to the game server: the method's name and its named arguments, sent as JSON.
    /// </summary>
    public class Request
    {
        private readonly string _method;
        private readonly bool _prettyJson;
        private readonly Dictionary<string, object> _args = new Dictionary<string, object>();
        private int _timeout;

        public Request(string method, bool prettyJson)
        {
            _method = method;
            _prettyJson = prettyJson;
        }

        internal string Method
        {
            get { return _method; }
        }

        /// <summary>
        /// Milliseconds the answer may take; 0 leaves it to the socket.
        /// </summary>
        internal int Timeout
        {
            get { return _timeout; }
            set { _timeout = value; }
        }

        internal Request Add(string name, object value)
        {
            _args[name] = value;
            return this;
        }

        /// <summary>
        /// The body sent: the session's keys, the arguments and, with a secret, their signature
        /// (the MD5 of the arguments' JSON followed by the secret).
        /// </summary>
        internal string ToJson(long uid, string key, string secret)
        {
            var body = new Dictionary<string, object>();
            body["uid"] = uid;
            body["key"] = key;
            body["args"] = _args;
            if (!string.IsNullOrEmpty(secret))
                body["sign"] = RequestProcessor.CalculateSecret(JsonSerializer.Serialize(_args) + secret);
            return JsonSerializer.Serialize(body, new JsonSerializerOptions { WriteIndented = _prettyJson });
        }

        public override string ToString()
        {
            return _method + " " + JsonSerializer.Serialize(_args);
        }
    }
}
