using System.Collections.Generic;
using CastleTypes.Utils;
using ModelData.BasicTypes.Base;

namespace ModelData.BasicTypes
{
    /// <summary>
    /// Holds the items of one kind, sent as a JSON array of the items. An item is matched by its
    /// Id: one already held is updated in place, a new one is added, and one the array lacks is
    /// removed.
    /// </summary>
    public class Keeper<T> : Set<T> where T : ModelDataItem, new()
    {
        public Keeper(ModelDataObject owner, string name)
            : base(owner, name)
        {
        }

        public override void Update(JSONNode node)
        {
            JSONArray array = (JSONArray)node;
            var items = new List<T>();
            for (int i = 0; i < array.Count; i++)
            {
                JSONObject member = (JSONObject)array[i];
                T item = Get(long.Parse(((JSONValue)member.GetNode("Id")).Text));
                if (item == null)
                {
                    item = new T();
                }
                item.Update(member);
                items.Add(item);
            }
            Replace(items);
        }

        /// <summary>
        /// The items in the order of their Ids.
        /// </summary>
        public List<T> GetSortedList()
        {
            var sorted = new List<T>(_items);
            sorted.Sort((a, b) => a.Id.CompareTo(b.Id));
            return sorted;
        }
    }
}
