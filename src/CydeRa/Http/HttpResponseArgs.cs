using System;
using System.Net;

namespace CydeRa.Http
{
    /// <summary>
    /// The outcome of one request: its status, what went wrong and how long it took.
    /// </summary>
    public class HttpResponseArgs : EventArgs
    {
        private readonly string _url;
        private readonly WebExceptionStatus _status;
        private readonly string _message;
        private readonly int _duration;

        public HttpResponseArgs(string url, WebExceptionStatus status, string message, int duration)
        {
            _url = url;
            _status = status;
            _message = message;
            _duration = duration;
        }

        public string Url { get { return _url; } }

        /// <summary>
        /// Success for an answer with a success code; ProtocolError for any other answer.
        /// </summary>
        public WebExceptionStatus Status { get { return _status; } }

        public string Message { get { return _message; } }

        /// <summary>
        /// Milliseconds from sending the request to the end of the answer or the failure.
        /// </summary>
        public int Duration { get { return _duration; } }
    }
}
