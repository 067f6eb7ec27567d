/*
 * A Timer subclass whose Time and TimeSpan overrides return DateTime.MinValue and a zero TimeSpan
 * on every read, since both use the type's default value.
 */
using System;
using Lobby.Timer;

namespace Lobby.Timers
{
    public class GameTimer : Lobby.Timer.Timer
    {
        public GameTimer()
        {
        }

        public override DateTime Time
        {
            get
            {
                return default(DateTime);
            }
        }

        public override TimeSpan TimeSpan
        {
            get
            {
                return default(TimeSpan);
            }
        }
    }
}
