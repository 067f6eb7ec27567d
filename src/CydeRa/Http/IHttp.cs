using System;

namespace CydeRa.Http
{
    public interface IHttp
    {
        /// <summary>
        /// Sends a GET to the url and calls back, on a worker thread, with its outcome; a time-out
        /// of 0 takes the client's own.
        /// </summary>
        void Get(string url, int timeout, Action<HttpResponseArgs> callback);
    }
}
