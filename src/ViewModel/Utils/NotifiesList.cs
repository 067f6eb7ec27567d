using System;
using System.Collections;
using System.Collections.Generic;

namespace ViewModel.Utils
{
    /// <summary>
    /// A list that raises <see cref="ListChanged"/> after every change, so the UI can follow it
    /// item by item.
    /// </summary>
    public class NotifiesList<T> : IList<T>
    {
        private readonly List<T> _items = new List<T>();

        public event EventHandler<NotifiesListChangedArgs<T>> ListChanged;

        public int Count
        {
            get { return _items.Count; }
        }

        /// <summary>
        /// Setting an item replaces the old one and raises ItemReplaced.
        /// </summary>
        public T this[int index]
        {
            get { return _items[index]; }
            set
            {
                T old = _items[index];
                _items[index] = value;
                OnListChanged(NotifiesListChangedType.ItemReplaced, old, new[] { value });
            }
        }

        public void Add(T item)
        {
            _items.Add(item);
            OnListChanged(NotifiesListChangedType.ItemAdded, item, new[] { item });
        }

        public void Insert(int index, T item)
        {
            _items.Insert(index, item);
            OnListChanged(NotifiesListChangedType.ItemInserted, item, new[] { item });
        }

        /// <summary>
        /// Adds the items at the end with one ItemsAdded; nothing is raised for no items.
        /// </summary>
        public void AddRange(IEnumerable<T> items)
        {
            var added = new List<T>(items);
            if (added.Count == 0)
                return;
            _items.AddRange(added);
            OnListChanged(NotifiesListChangedType.ItemsAdded, default(T), added.ToArray());
        }

        public bool Remove(T item)
        {
            if (!_items.Remove(item))
                return false;
            OnListChanged(NotifiesListChangedType.ItemRemoved, item, new[] { item });
            return true;
        }

        public void RemoveAt(int index)
        {
            T item = _items[index];
            _items.RemoveAt(index);
            OnListChanged(NotifiesListChangedType.ItemRemovedAt, item, new[] { item });
        }

        /// <summary>
        /// Removes every item that matches with one ItemsRemoved and returns how many went.
        /// </summary>
        public int RemoveAll(Predicate<T> match)
        {
            var removed = _items.FindAll(match);
            if (removed.Count == 0)
                return 0;
            _items.RemoveAll(match);
            OnListChanged(NotifiesListChangedType.ItemsRemoved, default(T), removed.ToArray());
            return removed.Count;
        }

        /// <summary>
        /// Empties the list; the change carries the items it held.
        /// </summary>
        public void Clear()
        {
            var removed = _items.ToArray();
            _items.Clear();
            OnListChanged(NotifiesListChangedType.Cleared, default(T), removed);
        }

        /// <summary>
        /// Replaces the whole content; the change carries the new items.
        /// </summary>
        public void Reset(IEnumerable<T> items)
        {
            _items.Clear();
            _items.AddRange(items);
            OnListChanged(NotifiesListChangedType.Reset, default(T), _items.ToArray());
        }

        /// <summary>
        /// Sorts the items (keeping the order of equal ones) and raises Reorder.
        /// </summary>
        public void Sort(Comparison<T> comparison)
        {
            var sorted = StableSorter.Sort(_items, comparison);
            _items.Clear();
            _items.AddRange(sorted);
            OnListChanged(NotifiesListChangedType.Reorder, default(T), _items.ToArray());
        }

        public bool Contains(T item)
        {
            return _items.Contains(item);
        }

        public int IndexOf(T item)
        {
            return _items.IndexOf(item);
        }

        bool ICollection<T>.IsReadOnly
        {
            get { return false; }
        }

        public void CopyTo(T[] array, int arrayIndex)
        {
            _items.CopyTo(array, arrayIndex);
        }

        public IEnumerator<T> GetEnumerator()
        {
            return _items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        protected virtual void OnListChanged(NotifiesListChangedType type, T item, T[] items)
        {
            var handler = ListChanged;
            if (handler != null)
                handler(this, new NotifiesListChangedArgs<T>(type, item, items));
        }
    }
}
