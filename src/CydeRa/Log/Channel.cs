using System;
using System.Collections.Generic;

namespace CydeRa.Log
{
    /// <summary>
    /// A named stream of log messages; each message posted on it goes to its listeners.
    /// </summary>
    public class Channel
    {
        private readonly string _name;
        private readonly List<Listener> _listeners = new List<Listener>();

        public Channel(string name)
        {
            _name = name;
        }

        public string Name { get { return _name; } }

        public void AddListener(Listener listener)
        {
            _listeners.Add(listener);
        }

        internal void Post(int thread, Level level, DateTime time, string message)
        {
            foreach (var listener in _listeners)
            {
                listener.Receive(this, thread, level, time, message);
            }
        }

        /// <summary>
        /// Closes what the listeners hold open (their files); they stay on the channel.
        /// </summary>
        internal void Free()
        {
            foreach (var listener in _listeners)
            {
                listener.Close();
            }
        }
    }
}
