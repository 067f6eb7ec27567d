/*
 * Calls a delegate only when it is not null, for handlers of zero to three arguments; an event
 * with no subscribers is null, and calling it directly would throw. Because the event's current
 * value is passed in as an argument, the check and the call use the same delegate, even if
 * subscribers change in between.
 */
using System;

namespace ViewModel.Utils
{
    /// <summary>
    /// Raises an event only when it has subscribers.
    /// </summary>
    public static class EventHelper
    {
        public static void Invoke(Action handler)
        {
            if (handler != null)
                handler();
        }

        public static void Invoke<T>(Action<T> handler, T arg)
        {
            if (handler != null)
                handler(arg);
        }

        public static void Invoke<T1, T2>(Action<T1, T2> handler, T1 arg1, T2 arg2)
        {
            if (handler != null)
                handler(arg1, arg2);
        }

        public static void Invoke<T1, T2, T3>(Action<T1, T2, T3> handler, T1 arg1, T2 arg2, T3 arg3)
        {
            if (handler != null)
                handler(arg1, arg2, arg3);
        }
    }
}
