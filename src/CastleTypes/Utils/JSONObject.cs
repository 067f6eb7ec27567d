using System.Collections.Generic;

namespace CastleTypes.Utils
{
    /// <summary>
    /// A JSON object: its members by name.
    /// </summary>
    public class JSONObject : JSONNode
    {
        private readonly Dictionary<string, JSONNode> _nodes;

        public JSONObject(Dictionary<string, JSONNode> nodes)
        {
            _nodes = nodes;
        }

        /// <summary>
        /// The names of the members, in no set order.
        /// </summary>
        public IEnumerable<string> Names
        {
            get { return _nodes.Keys; }
        }

        /// <summary>
        /// The member of that name, or null when the object has none.
        /// </summary>
        public JSONNode GetNode(string name)
        {
            JSONNode node;
            _nodes.TryGetValue(name, out node);
            return node;
        }
    }
}
