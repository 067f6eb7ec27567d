/*
 * Wraps the parsed items of one array for read access by position.
 */
using System.Collections.Generic;

namespace CastleTypes.Utils
{
    /// <summary>
    /// A JSON array: its items in order.
    /// </summary>
    public class JSONArray : JSONNode
    {
        private readonly List<JSONNode> _nodes;

        public JSONArray(List<JSONNode> nodes)
        {
            // The list is stored as given, so later changes to it show through.
            _nodes = nodes;
        }

        public int Count
        {
            get { return _nodes.Count; }
        }

        public JSONNode this[int index]
        {
            // An index outside 0 to Count - 1 throws ArgumentOutOfRangeException from the list.
            get { return _nodes[index]; }
        }
    }
}
