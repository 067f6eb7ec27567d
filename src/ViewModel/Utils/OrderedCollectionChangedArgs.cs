using System;
using System.Collections.Generic;

namespace ViewModel.Utils
{
    /// <summary>
    /// Describes one change of an <see cref="OrderedCollection{T}"/>: its kind and the items it
    /// touched.
    /// </summary>
    public class OrderedCollectionChangedArgs<T> : EventArgs
    {
        public OrderedCollectionChangedArgs(OrderedCollectionChangedType changedType, IList<T> items)
        {
            ChangedType = changedType;
            Items = items;
        }

        public OrderedCollectionChangedType ChangedType { get; private set; }

        public IList<T> Items { get; private set; }
    }
}
