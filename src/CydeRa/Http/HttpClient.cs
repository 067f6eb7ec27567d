/*
 * Sends a GET on a thread-pool worker through one shared System.Net.Http.HttpClient and reports
 * the outcome as a WebExceptionStatus with a message and the elapsed milliseconds. Get picks the
 * time-out and queues Send. Send blocks its worker until the response and its body arrive or the
 * time-out cancels them. The callback then runs on that same worker, not on the caller's thread.
 */
using System;
using System.Diagnostics;
using System.Net;
using System.Net.Http;
using System.Threading;

namespace CydeRa.Http
{
    /// <summary>
    /// Plain HTTP GETs, each on a worker thread, given up after the time-out (milliseconds).
    /// </summary>
    public class HttpClient : IHttp
    {
        /// <summary>
        /// Shared by every instance and every request, so connections are pooled across them.
        /// </summary>
        private static readonly System.Net.Http.HttpClient _client = new System.Net.Http.HttpClient();
        private readonly int _timeout;

        public HttpClient(int timeout)
        {
            _timeout = timeout;
        }

        public void Get(string url, int timeout, Action<HttpResponseArgs> callback)
        {
            // A per-call time-out above 0 wins; 0 or less falls back to the constructor's. For
            // example, Get(url, 0, cb) on new HttpClient(5000) waits up to 5000 ms.
            var limit = timeout > 0 ? timeout : _timeout;
            ThreadPool.QueueUserWorkItem(delegate { callback(Send(url, limit)); });
        }

        private static HttpResponseArgs Send(string url, int timeout)
        {
            var watch = Stopwatch.StartNew();
            WebExceptionStatus status;
            string message;
            try
            {
                using (var cancel = new CancellationTokenSource(timeout))
                using (var response = _client.GetAsync(url, cancel.Token).GetAwaiter().GetResult())
                {
                    // The body is read so the time-out covers it too; its bytes are not kept.
                    response.Content.ReadAsByteArrayAsync(cancel.Token).GetAwaiter().GetResult();
                    status = response.IsSuccessStatusCode ? WebExceptionStatus.Success : WebExceptionStatus.ProtocolError;
                    message = string.Format("{0} {1}", (int)response.StatusCode, response.ReasonPhrase);
                }
            }
            catch (OperationCanceledException)
            {
                status = WebExceptionStatus.Timeout;
                message = string.Format("No answer in {0} ms", timeout);
            }
            catch (HttpRequestException e)
            {
                // Name resolution errors are reported on their own; every other request error
                // counts as a connect failure.
                status = e.HttpRequestError == HttpRequestError.NameResolutionError ? WebExceptionStatus.NameResolutionFailure : WebExceptionStatus.ConnectFailure;
                message = e.Message;
            }
            catch (Exception e)
            {
                status = WebExceptionStatus.UnknownError;
                message = e.Message;
            }
            return new HttpResponseArgs(url, status, message, (int)watch.ElapsedMilliseconds);
        }
    }
}
