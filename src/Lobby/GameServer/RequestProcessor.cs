using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using CydeRa;
using CydeRa.Http;
using CydeRa.Log;

namespace Lobby.GameServer
{
    /// <summary>
    /// Sends the requests to the game server one at a time, in the order they came, as HTTP POSTs
    /// to host/method, and hands each answer on.
    /// </summary>
    public class RequestProcessor
    {
        private readonly HTTPSocketComponent _socket;
        private readonly string _host;
        private readonly Queue<RequestUnit> _queue = new Queue<RequestUnit>();
        private long _uid;
        private string _loginKey;
        private string _secret;
        private RequestUnit _current;

        /// <summary>
        /// Raised with each request, the answer's text (null when none came) and the outcome.
        /// </summary>
        internal event Action<RequestUnit, string, HttpResponseArgs> Answered;

        /// <summary>
        /// uid is -1 and loginKey the cached one until the login answer names them.
        /// </summary>
        public RequestProcessor(HTTPSocketComponent socket, string host, long uid, string loginKey, string secret)
        {
            _socket = socket;
            _host = host.TrimEnd('/');
            _uid = uid;
            _loginKey = loginKey;
            _secret = secret;
        }

        internal long Uid
        {
            get { return _uid; }
            set { _uid = value; }
        }

        internal string LoginKey
        {
            get { return _loginKey; }
            set { _loginKey = value; }
        }

        internal string Secret
        {
            set { _secret = value; }
        }

        /// <summary>
        /// True while a request waits or is on its way.
        /// </summary>
        internal bool IsBusy
        {
            get { return _current != null || _queue.Count > 0; }
        }

        /// <summary>
        /// The secret a debug build derives from the launcher's token: the token's MD5 in hex.
        /// </summary>
        public static string CalculateSecret(string token)
        {
            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(token));
                return BitConverter.ToString(hash).Replace("-", string.Empty).ToLowerInvariant();
            }
        }

        internal void Add(RequestUnit unit)
        {
            _queue.Enqueue(unit);
            SendNext();
        }

        private void SendNext()
        {
            if (_current != null || _queue.Count == 0)
                return;
            _current = _queue.Dequeue();
            string body = _current.Request.ToJson(_uid, _loginKey, _secret);
            CLI.Write(CLI.NetChannel, Level.Debug, "Request {0}: {1}", _current.Request.Method, body);
            _socket.Post(_host + "/" + _current.Request.Method, body, _current.Request.Timeout, OnAnswer);
        }

        private void OnAnswer(HttpResponseArgs args, string text)
        {
            RequestUnit unit = _current;
            _current = null;
            CLI.Write(CLI.NetChannel, Level.Debug, "Answer {0} ({1}, {2} ms): {3}", unit.Request.Method, args.Message, args.Duration, text);
            if (Answered != null)
                Answered(unit, text, args);
            SendNext();
        }
    }
}
