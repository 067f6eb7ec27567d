/*
 * Event arguments that carry an error string, exposed through the read-only Error property.
 */
using System;

namespace Flash.Utils
{
    public class WWWErrorEventArgs : EventArgs
    {
        private readonly string _error;

        public WWWErrorEventArgs(string error)
        {
            _error = error;
        }

        public string Error
        {
            get { return _error; }
        }
    }
}
