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
            lock (_listeners)
            {
                _listeners.Add(listener);
            }
        }

        /// <summary>
        /// Messages come from any thread (network answers log on their own), so each post goes to
        /// the listeners the channel had when it began.
        /// </summary>
        internal void Post(int thread, Level level, DateTime time, string message)
        {
            Listener[] listeners;
            lock (_listeners)
            {
                listeners = _listeners.ToArray();
            }
            foreach (var listener in listeners)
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
