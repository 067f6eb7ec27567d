using System;
using System.Collections.Generic;

namespace ViewModel.Utils
{
    /// <summary>
    /// Keeps made objects for reuse: <see cref="GetNew"/> hands out a released object or makes a
    /// new one, <see cref="ReleaseObject"/> takes it back.
    /// </summary>
    public class ObjectPool<T>
    {
        private readonly Func<T> _create;
        private readonly List<T> _active = new List<T>();
        private readonly Stack<T> _free = new Stack<T>();

        public ObjectPool(Func<T> create)
        {
            _create = create;
        }

        /// <summary>
        /// The objects handed out and not released, in the order they were handed out (or
        /// sorted).
        /// </summary>
        public IEnumerable<T> ActiveItems
        {
            get { return _active; }
        }

        public int ActiveItemsCount
        {
            get { return _active.Count; }
        }

        public T GetNew()
        {
            T item = _free.Count > 0 ? _free.Pop() : _create();
            _active.Add(item);
            return item;
        }

        public void ReleaseObject(T item)
        {
            if (_active.Remove(item))
                _free.Push(item);
        }

        public void ClearAllActiveItems()
        {
            ClearAllActiveItems(null, null);
        }

        public void ClearAllActiveItems(Action<T> onRelease)
        {
            ClearAllActiveItems(onRelease, null);
        }

        /// <summary>
        /// Releases the active objects that match (all when no match is given), calling
        /// onRelease for each.
        /// </summary>
        public void ClearAllActiveItems(Action<T> onRelease, Func<T, bool> match)
        {
            foreach (T item in _active.ToArray())
            {
                if (match != null && !match(item))
                    continue;
                if (onRelease != null)
                    onRelease(item);
                ReleaseObject(item);
            }
        }

        /// <summary>
        /// Sorts the active objects; equal ones keep their order.
        /// </summary>
        public void SortActiveItems(Comparison<T> comparison)
        {
            var sorted = StableSorter.Sort(_active, comparison);
            _active.Clear();
            _active.AddRange(sorted);
        }
    }
}
