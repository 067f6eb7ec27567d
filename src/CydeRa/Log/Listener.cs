using System;

namespace CydeRa.Log
{
    /// <summary>
    /// Receives the messages of the channels it is added to, those whose level passes its filter.
    /// </summary>
    public abstract class Listener
    {
        private readonly string _name;
        private Level[] _filter;

        protected Listener()
        {
        }

        protected Listener(string name, params Level[] levels)
        {
            _name = name;
            SetFilter(levels);
        }

        public string Name { get { return _name; } }

        /// <summary>
        /// Each entry may hold several levels joined with |; a message passes when any entry has
        /// its level. Until a filter is set every level passes.
        /// </summary>
        public void SetFilter(params Level[] levels)
        {
            _filter = levels;
        }

        internal void Receive(Channel channel, int thread, Level level, DateTime time, string message)
        {
            if (_filter != null && !Passes(level))
            {
                return;
            }
            OnMessage(channel, thread, level, time, message);
        }

        private bool Passes(Level level)
        {
            foreach (var levels in _filter)
            {
                if ((levels & level) != 0)
                {
                    return true;
                }
            }
            return false;
        }

        protected abstract void OnMessage(Channel channel, int thread, Level level, DateTime time, string message);

        /// <summary>
        /// Closes the files the listener writes; a later message opens them again.
        /// </summary>
        protected internal virtual void Close()
        {
        }
    }
}
