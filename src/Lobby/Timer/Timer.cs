using System;

namespace Lobby.Timer
{
    /// <summary>
    /// A clock: the moment it reads and the span it has counted.
    /// </summary>
    public abstract class Timer
    {
        public abstract DateTime Time { get; }

        public abstract TimeSpan TimeSpan { get; }
    }
}
