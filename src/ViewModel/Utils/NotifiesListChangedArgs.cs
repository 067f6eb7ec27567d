using System;

namespace ViewModel.Utils
{
    /// <summary>
    /// Describes one change of a <see cref="NotifiesList{T}"/>: its kind, the single item it is
    /// about (if any) and every item it touched.
    /// </summary>
    public class NotifiesListChangedArgs<T> : EventArgs
    {
        public NotifiesListChangedArgs(NotifiesListChangedType listChangedType, T item, T[] items)
        {
            ListChangedType = listChangedType;
            Item = item;
            Items = items;
        }

        public NotifiesListChangedType ListChangedType { get; private set; }

        /// <summary>
        /// The item of a one-item change (the old item of a replace); the default value for a
        /// change of several items.
        /// </summary>
        public T Item { get; private set; }

        /// <summary>
        /// Every item the change is about: added, removed, the new content of a reset or the new
        /// item of a replace.
        /// </summary>
        public T[] Items { get; private set; }
    }
}
