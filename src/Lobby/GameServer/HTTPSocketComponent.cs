/*
 * Runs HTTP requests off the engine's thread and turns each outcome into a queued callback that
 * Update runs on the engine's thread. Get hands its work to an IHttp made on first use, while Post
 * sends a JSON body from a thread-pool worker through one shared HttpClient. Both raise the
 * request count, and each finished request puts its callback and result into a locked queue.
 * Update takes them out one at a time, lowers the count and calls them, so callbacks only run
 * while the component is being updated.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;
using System.Text;
using System.Threading;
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

        /// <summary>
        /// Shared by every instance, and its own time-out is off, so only the token made in Send
        /// limits a POST.
        /// </summary>
        private static readonly System.Net.Http.HttpClient _client = new System.Net.Http.HttpClient { Timeout = Timeout.InfiniteTimeSpan };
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
            // Made on the first Get with the TimeOut of that moment, so a later change of TimeOut
            // does not reach it.
            if (_http == null)
                _http = new HttpClient(TimeOut);
            _requestsCount++;
            // The inner callback runs on whatever thread the IHttp answers on, so it only queues;
            // the caller's callback waits for Update.
            _http.Get(url, timeout, delegate(HttpResponseArgs args)
            {
                lock (_answers)
                {
                    _answers.Enqueue(new KeyValuePair<Action<HttpResponseArgs>, HttpResponseArgs>(callback, args));
                }
            });
        }

        /// <summary>
        /// Sends a POST with a JSON body; the callback gets the outcome and the answer's text (null
        /// when none came), in the next Update after it arrives.
        /// </summary>
        public void Post(string url, string body, int timeout, Action<HttpResponseArgs, string> callback)
        {
            _requestsCount++;
            // A zero or negative time-out falls back to TimeOut, so Post(url, body, 0, cb) allows
            // 30000 ms with the default.
            int limit = timeout > 0 ? timeout : TimeOut;
            ThreadPool.QueueUserWorkItem(delegate
            {
                string text;
                HttpResponseArgs args = Send(url, body, limit, out text);
                lock (_answers)
                {
                    _answers.Enqueue(new KeyValuePair<Action<HttpResponseArgs>, HttpResponseArgs>(
                        delegate(HttpResponseArgs a) { callback(a, text); }, args));
                }
            });
        }

        /// <summary>
        /// Blocks its worker until the answer comes or the limit passes, and one token covers both
        /// sending and reading the body. A 2xx gives Success; any other status gives ProtocolError
        /// with the text still read and a message such as "404 Not Found". Cancellation gives
        /// Timeout and any other exception ConnectFailure, each with text null. The elapsed
        /// milliseconds are reported in every case.
        /// </summary>
        private static HttpResponseArgs Send(string url, string body, int timeout, out string text)
        {
            var watch = Stopwatch.StartNew();
            WebExceptionStatus status;
            string message;
            text = null;
            try
            {
                using (var cancel = new CancellationTokenSource(timeout))
                using (var content = new System.Net.Http.StringContent(body, Encoding.UTF8, "application/json"))
                using (var response = _client.PostAsync(url, content, cancel.Token).GetAwaiter().GetResult())
                {
                    text = response.Content.ReadAsStringAsync(cancel.Token).GetAwaiter().GetResult();
                    status = response.IsSuccessStatusCode ? WebExceptionStatus.Success : WebExceptionStatus.ProtocolError;
                    message = string.Format("{0} {1}", (int)response.StatusCode, response.ReasonPhrase);
                }
            }
            catch (OperationCanceledException)
            {
                status = WebExceptionStatus.Timeout;
                message = string.Format("No answer in {0} ms", timeout);
            }
            catch (Exception e)
            {
                status = WebExceptionStatus.ConnectFailure;
                message = e.Message;
            }
            return new HttpResponseArgs(url, status, message, (int)watch.ElapsedMilliseconds);
        }

        private void Update()
        {
            while (true)
            {
                KeyValuePair<Action<HttpResponseArgs>, HttpResponseArgs> answer;
                // The callback runs outside the lock, so workers can keep queuing meanwhile, and
                // answers queued during the loop run in this same Update.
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
