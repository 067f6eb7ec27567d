using System;
using Flash;

namespace FlashView.Controls
{
    internal interface IEventListener : IForceEventDispathcer
    {
        /// <summary>
        /// Only Flash.Event subtypes can be listened for; the action receives the event typed as T.
        /// </summary>
        void AddEventListener<T>(Action<T> action) where T : Flash.Event;
    }

    /// <summary>
    /// Определяет метод диспатчинга событий, позволяющий исключить из очереди диспатчинга событий заменить событие из очереди 
    /// на такое-же действо, появившееся позже.
    /// </summary>
    public interface IForceEventDispathcer
    {
        /// <summary>
        /// Constrained to Flash.Event types, like AddEventListener.
        /// </summary>
        void ForceDispatchEvent<T>(T evt) where T : Flash.Event;
    }
}
