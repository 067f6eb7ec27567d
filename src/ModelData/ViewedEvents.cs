using System.Collections.Generic;
using CastleTypes.Utils;
using ModelData.BasicTypes;

namespace ModelData
{
    /// <summary>
    /// The persistentIds of the marketing events the lord has looked at, sent as a JSON array of
    /// them; an update that changes them raises OnPropertiesChangeEvent.
    /// </summary>
    public class ViewedEvents : ModelDataObject
    {
        private readonly List<string> _ids = new List<string>();

        public bool Contains(string persistentId)
        {
            return _ids.Contains(persistentId);
        }

        public override void Update(JSONNode node)
        {
            JSONArray array = (JSONArray)node;
            var ids = new List<string>();
            for (int i = 0; i < array.Count; i++)
            {
                ids.Add(((JSONValue)array[i]).Text);
            }
            if (ids.Count == _ids.Count && ids.TrueForAll(_ids.Contains))
                return;
            _ids.Clear();
            _ids.AddRange(ids);
            CallPropertiesChange();
        }
    }
}
