using System;
using System.Collections;
using System.Collections.Generic;

namespace ViewModel.Utils
{
    /// <summary>
    /// A collection kept in the order of its comparison. Added items take their place in the
    /// order (after the equal ones); <see cref="Sort"/> restores the order after the items
    /// themselves changed.
    /// </summary>
    public class OrderedCollection<T> : IEnumerable<T>
    {
        private readonly List<T> _items = new List<T>();
        private readonly Comparison<T> _comparison;

        public OrderedCollection(Comparison<T> comparison)
        {
            _comparison = comparison;
        }

        public event EventHandler<OrderedCollectionChangedArgs<T>> CollectionChanged;

        /// <summary>
        /// Raised after <see cref="Sort"/> has put the items in order again.
        /// </summary>
        public event Action CollectionSorted;

        public int Count
        {
            get { return _items.Count; }
        }

        public T this[int index]
        {
            get { return _items[index]; }
        }

        public void Add(T item)
        {
            _items.Insert(PlaceOf(item), item);
            OnCollectionChanged(OrderedCollectionChangedType.Added, new List<T> { item });
        }

        /// <summary>
        /// Adds the items with one change of several items; nothing is raised for no items.
        /// </summary>
        public void AddRange(IEnumerable<T> items)
        {
            var added = new List<T>(items);
            if (added.Count == 0)
                return;
            foreach (T item in added)
                _items.Insert(PlaceOf(item), item);
            OnCollectionChanged(OrderedCollectionChangedType.Refreshed, added);
        }

        public bool Remove(T item)
        {
            if (!_items.Remove(item))
                return false;
            OnCollectionChanged(OrderedCollectionChangedType.Removed, new List<T> { item });
            return true;
        }

        /// <summary>
        /// Empties the collection; the change carries the items it held.
        /// </summary>
        public void Clear()
        {
            var removed = new List<T>(_items);
            _items.Clear();
            OnCollectionChanged(OrderedCollectionChangedType.Cleared, removed);
        }

        /// <summary>
        /// Puts the items in order again (equal items keep their order) and raises
        /// <see cref="CollectionSorted"/>.
        /// </summary>
        public void Sort()
        {
            var sorted = StableSorter.Sort(_items, _comparison);
            _items.Clear();
            _items.AddRange(sorted);
            var handler = CollectionSorted;
            if (handler != null)
                handler();
        }

        /// <summary>
        /// Puts the items in order again when a change of the items broke it; raises
        /// <see cref="CollectionSorted"/> only then.
        /// </summary>
        protected void Resort()
        {
            var sorted = StableSorter.Sort(_items, _comparison);
            for (int i = 0; i < sorted.Count; i++)
            {
                if (!ReferenceEquals(sorted[i], _items[i]))
                {
                    Sort();
                    return;
                }
            }
        }

        public bool Contains(T item)
        {
            return _items.Contains(item);
        }

        public int IndexOf(T item)
        {
            return _items.IndexOf(item);
        }

        public IEnumerator<T> GetEnumerator()
        {
            return _items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        private int PlaceOf(T item)
        {
            int index = _items.Count;
            while (index > 0 && _comparison(_items[index - 1], item) > 0)
                index--;
            return index;
        }

        private void OnCollectionChanged(OrderedCollectionChangedType type, IList<T> items)
        {
            var handler = CollectionChanged;
            if (handler != null)
                handler(this, new OrderedCollectionChangedArgs<T>(type, items));
        }
    }
}
