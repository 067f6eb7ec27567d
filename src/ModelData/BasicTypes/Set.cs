using System;
using System.Collections;
using System.Collections.Generic;
using CastleTypes.Utils;
using ModelData.BasicTypes.Base;

namespace ModelData.BasicTypes
{
    /// <summary>
    /// Some of the items a keeper holds, sent as a JSON array of their Ids. An update makes the set
    /// hold just the items named, raising OnRemoveEvent for each item that left and OnAddEvent for
    /// each that came.
    /// </summary>
    public class Set<T> : ModelDataObject, IEnumerable<T> where T : ModelDataItem, new()
    {
        private readonly Keeper<T> _keeper;
        protected readonly List<T> _items = new List<T>();

        public event Action<Set<T>, T> OnAddEvent;
        public event Action<Set<T>, T> OnRemoveEvent;

        /// <summary>
        /// For a keeper, which holds its items itself.
        /// </summary>
        protected Set(ModelDataObject owner, string name)
            : base(owner, name)
        {
        }

        public Set(ModelDataObject owner, string name, Keeper<T> keeper)
            : base(owner, name)
        {
            _keeper = keeper;
        }

        public int Count
        {
            get { return _items.Count; }
        }

        public bool Contains(T item)
        {
            return _items.Contains(item);
        }

        /// <summary>
        /// The item with that Id, or null.
        /// </summary>
        public T Get(long id)
        {
            foreach (T item in _items)
            {
                if (item.Id == id)
                {
                    return item;
                }
            }
            return null;
        }

        public override void Update(JSONNode node)
        {
            JSONArray ids = (JSONArray)node;
            var items = new List<T>();
            for (int i = 0; i < ids.Count; i++)
            {
                T item = _keeper.Get(long.Parse(((JSONValue)ids[i]).Text));
                if (item != null)
                {
                    items.Add(item);
                }
            }
            Replace(items);
        }

        /// <summary>
        /// Removals are raised before additions.
        /// </summary>
        protected void Replace(List<T> items)
        {
            foreach (T item in _items.ToArray())
            {
                if (!items.Contains(item))
                {
                    _items.Remove(item);
                    if (OnRemoveEvent != null)
                    {
                        OnRemoveEvent(this, item);
                    }
                }
            }

            foreach (T item in items)
            {
                if (!_items.Contains(item))
                {
                    _items.Add(item);
                    if (OnAddEvent != null)
                    {
                        OnAddEvent(this, item);
                    }
                }
            }
        }

        public IEnumerator<T> GetEnumerator()
        {
            return _items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
