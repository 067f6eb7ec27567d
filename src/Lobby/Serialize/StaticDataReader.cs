using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using CastleTypes;
using CastleTypes.Utils;

namespace Lobby.Serialize
{
    /// <summary>
    /// Turns the design data's JSON into records. A JSON object fills the public fields of the
    /// same names; a string where a record or table is expected is the DBID of the file holding
    /// it, read once and shared by every field naming it.
    /// </summary>
    public class StaticDataReader
    {
        private readonly IConfigLoader _loader;
        private readonly Dictionary<string, object> _files = new Dictionary<string, object>();
        private readonly List<CastleDB_BaseItem> _records = new List<CastleDB_BaseItem>();

        public StaticDataReader(IConfigLoader loader)
        {
            _loader = loader;
        }

        /// <summary>
        /// Every record read so far, in the order they were read.
        /// </summary>
        public List<CastleDB_BaseItem> Records
        {
            get { return _records; }
        }

        public T Read<T>(string DBID)
        {
            return (T)ReadFile(typeof(T), DBID);
        }

        /// <summary>
        /// A number, flag, name of an enum member or text, as the field's type wants it.
        /// </summary>
        public static object ToScalar(Type type, string text)
        {
            if (type == typeof(string))
            {
                return text;
            }
            if (type.IsEnum)
            {
                return Enum.Parse(type, text);
            }
            return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }

        private object ReadFile(Type type, string DBID)
        {
            object value;
            if (_files.TryGetValue(DBID, out value))
            {
                return value;
            }

            JSONObject node = JSONParser.Read(_loader.LoadConfig(DBID));
            value = Activator.CreateInstance(type);
            // Stored before its fields are read, so records naming each other get the same object.
            _files.Add(DBID, value);
            Fill(value, node);
            return value;
        }

        private object ToValue(Type type, JSONNode node)
        {
            JSONValue value = node as JSONValue;
            if (value != null)
            {
                if (value.Text == null)
                {
                    return null;
                }
                if (type != typeof(string) && type.IsClass)
                {
                    return ReadFile(type, value.Text);
                }
                return ToScalar(type, value.Text);
            }

            JSONArray array = node as JSONArray;
            if (array != null)
            {
                IList list = (IList)Activator.CreateInstance(type);
                Type itemType = type.GetGenericArguments()[0];
                for (int i = 0; i < array.Count; i++)
                {
                    list.Add(ToValue(itemType, array[i]));
                }
                return list;
            }

            object result = Activator.CreateInstance(type);
            Fill(result, (JSONObject)node);
            return result;
        }

        private void Fill(object target, JSONObject node)
        {
            foreach (FieldInfo field in target.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                JSONNode fieldNode = node.GetNode(field.Name);
                if (fieldNode != null)
                {
                    field.SetValue(target, ToValue(field.FieldType, fieldNode));
                }
            }

            CastleDB_BaseItem record = target as CastleDB_BaseItem;
            if (record != null)
            {
                record.Id = HashCalculator.CalculateCRC32(record.persistentId);
                _records.Add(record);
            }
        }
    }
}
