/*
 * Turns JSON text into a tree of JSONObject, JSONArray and JSONValue nodes by walking the parsed
 * document recursively. Read parses, converts the root and casts it to JSONObject, so text whose
 * top is an array or a plain value throws InvalidCastException.
 */
using System.Collections.Generic;
using System.Text.Json;

namespace CastleTypes.Utils
{
    /// <summary>
    /// Reads a JSON text whose top is an object into JSON nodes.
    /// </summary>
    public static class JSONParser
    {
        public static JSONObject Read(string text)
        {
            // The whole tree is built before the document is disposed, because JsonElement values
            // can no longer be read after that.
            using (JsonDocument document = JsonDocument.Parse(text))
            {
                return (JSONObject)ToNode(document.RootElement);
            }
        }

        private static JSONNode ToNode(JsonElement element)
        {
            switch (element.ValueKind)
            {
                case JsonValueKind.Object:
                    var nodes = new Dictionary<string, JSONNode>();
                    foreach (JsonProperty property in element.EnumerateObject())
                    {
                        // A repeated property name keeps its last value.
                        nodes[property.Name] = ToNode(property.Value);
                    }
                    return new JSONObject(nodes);
                case JsonValueKind.Array:
                    var items = new List<JSONNode>();
                    foreach (JsonElement item in element.EnumerateArray())
                    {
                        items.Add(ToNode(item));
                    }
                    return new JSONArray(items);
                case JsonValueKind.String:
                    return new JSONValue(element.GetString());
                case JsonValueKind.Null:
                    return new JSONValue(null);
                default:
                    // Numbers and booleans keep their raw text: 12.50 stays "12.50" and true
                    // becomes "true".
                    return new JSONValue(element.GetRawText());
            }
        }
    }
}
