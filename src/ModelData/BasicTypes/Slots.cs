using System.Collections;
using System.Collections.Generic;
using CastleTypes.Utils;
using ModelData.BasicTypes.Base;

namespace ModelData.BasicTypes
{
    /// <summary>
    /// Items by place number, sent as a JSON array where the index is the place and null marks
    /// an empty place. An update replaces the items and raises OnPropertiesChangeEvent.
    /// </summary>
    public class Slots<T> : ModelDataObject, IEnumerable<KeyValuePair<int, T>> where T : ModelDataItem, new()
    {
        private readonly Dictionary<int, T> _items = new Dictionary<int, T>();

        /// <summary>
        /// The item in that place, or null when it is empty.
        /// </summary>
        public T Get(int place)
        {
            T item;
            _items.TryGetValue(place, out item);
            return item;
        }

        public override void Update(JSONNode node)
        {
            JSONArray array = (JSONArray)node;
            _items.Clear();
            for (int i = 0; i < array.Count; i++)
            {
                JSONObject member = array[i] as JSONObject;
                if (member != null)
                {
                    T item = new T();
                    item.Update(member);
                    _items[i] = item;
                }
            }
            CallPropertiesChange();
        }

        public IEnumerator<KeyValuePair<int, T>> GetEnumerator()
        {
            return _items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
