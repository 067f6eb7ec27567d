using System;
using System.Collections.Generic;
using CydeRa.Http;
using UnityEngine;

namespace Lobby.GameServer
{
    /// <summary>
    /// Runs the client's HTTP requests and hands each outcome back on the engine's thread, in the
    /// next Update after it arrives.
    /// </summary>
    public class HTTPSocketComponent : MonoBehaviour, IHttp
    {
        /// <summary>
        /// Milliseconds a request may take when the caller gives no time-out of its own.
        /// </summary>
        public int TimeOut = 30000;

        private IHttp _http;
        private int _requestsCount;
        private readonly Queue<KeyValuePair<Action<HttpResponseArgs>, HttpResponseArgs>> _answers =
            new Queue<KeyValuePair<Action<HttpResponseArgs>, HttpResponseArgs>>();

        /// <summary>
        /// Requests sent whose callbacks have not run yet.
        /// </summary>
        public int RequestsCount
        {
            get { return _requestsCount; }
        }

        public void Get(string url, int timeout, Action<HttpResponseArgs> callback)
        {
            if (_http == null)
                _http = new HttpClient(TimeOut);
            _requestsCount++;
            _http.Get(url, timeout, delegate(HttpResponseArgs args)
            {
                lock (_answers)
                {
                    _answers.Enqueue(new KeyValuePair<Action<HttpResponseArgs>, HttpResponseArgs>(callback, args));
                }
            });
        }

        private void Update()
        {
            while (true)
            {
                KeyValuePair<Action<HttpResponseArgs>, HttpResponseArgs> answer;
                lock (_answers)
                {
                    if (_answers.Count == 0)
                        return;
                    answer = _answers.Dequeue();
                }
                _requestsCount--;
                answer.Key(answer.Value);
            }
        }
    }
}
