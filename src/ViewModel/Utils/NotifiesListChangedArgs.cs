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

        /// <summary>
        /// The items that came into the list: the added ones, the new content of a reset, the new
        /// item of a replace.
        /// </summary>
        public T[] AddedItems
        {
            get
            {
                switch (ListChangedType)
                {
                    case NotifiesListChangedType.ItemAdded:
                    case NotifiesListChangedType.ItemInserted:
                    case NotifiesListChangedType.ItemsAdded:
                    case NotifiesListChangedType.Reset:
                    case NotifiesListChangedType.ItemReplaced:
                        return Items;
                    default:
                        return new T[0];
                }
            }
        }

        /// <summary>
        /// The items that left the list: the removed ones, the cleared content, the old item of a
        /// replace.
        /// </summary>
        public T[] RemovedItems
        {
            get
            {
                switch (ListChangedType)
                {
                    case NotifiesListChangedType.ItemRemoved:
                    case NotifiesListChangedType.ItemRemovedAt:
                    case NotifiesListChangedType.ItemsRemoved:
                    case NotifiesListChangedType.Cleared:
                        return Items;
                    case NotifiesListChangedType.ItemReplaced:
                        return new T[] { Item };
                    default:
                        return new T[0];
                }
            }
        }
    }
}
