using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;

namespace CydeRa.Configs
{
    /// <summary>
    /// The settings files: plain text, one "name value" a line, the value being the rest of the
    /// line. Numbers are written and read in the invariant culture, enums by name.
    /// </summary>
    public static class ConfigSaver
    {
        /// <summary>
        /// Sets one value in the file of the scope, keeping the rest; the file is made if missing.
        /// </summary>
        public static void UpdateVar(Scope scope, string fileName, string name, object value)
        {
            var path = CLI.CommandsManager.GetConfigPath(scope, fileName);
            var values = Read(path) ?? new List<KeyValuePair<string, string>>();
            Set(values, name, Format(value));
            Write(path, values);
        }

        /// <summary>
        /// The name/value pairs of the file in file order, or null when there is no such file.
        /// </summary>
        internal static List<KeyValuePair<string, string>> Read(string path)
        {
            if (!File.Exists(path))
            {
                return null;
            }
            var values = new List<KeyValuePair<string, string>>();
            foreach (var line in File.ReadAllLines(path))
            {
                if (line.Trim().Length == 0)
                {
                    continue;
                }
                var space = line.IndexOf(' ');
                if (space < 0)
                {
                    values.Add(new KeyValuePair<string, string>(line, string.Empty));
                }
                else
                {
                    values.Add(new KeyValuePair<string, string>(line.Substring(0, space), line.Substring(space + 1)));
                }
            }
            return values;
        }

        /// <summary>
        /// Sets the [Config] fields of the types whose names the file holds; when a name is there
        /// twice the last line wins. A value that does not fit its field is reported and skipped.
        /// When some fields carry the file's scope only those are set, so a name of another
        /// scope's file is left alone.
        /// </summary>
        internal static bool Load(string path, Scope scope, Type[] types)
        {
            var values = Read(path);
            if (values == null)
            {
                return false;
            }
            var byName = new Dictionary<string, string>();
            foreach (var pair in values)
            {
                byName[pair.Key] = pair.Value;
            }
            var scoped = false;
            foreach (var type in types)
            {
                foreach (var field in GetFields(type))
                {
                    scoped |= GetAttribute(field).Scope == scope;
                }
            }
            var loaded = true;
            foreach (var type in types)
            {
                foreach (var field in GetFields(type))
                {
                    var name = GetName(field);
                    string text;
                    if (scoped && GetAttribute(field).Scope != scope || !byName.TryGetValue(name, out text))
                    {
                        continue;
                    }
                    try
                    {
                        field.SetValue(null, Parse(text, field.FieldType));
                    }
                    catch (Exception e)
                    {
                        CLI.Warning("Setting '{0}' in {1}: bad value '{2}' ({3})", name, path, text, e.Message);
                        loaded = false;
                    }
                }
            }
            return loaded;
        }

        internal static void Store(string path, Type[] types)
        {
            var values = Read(path) ?? new List<KeyValuePair<string, string>>();
            foreach (var type in types)
            {
                foreach (var field in GetFields(type))
                {
                    Set(values, GetName(field), Format(field.GetValue(null)));
                }
            }
            Write(path, values);
        }

        private static List<FieldInfo> GetFields(Type type)
        {
            var fields = new List<FieldInfo>();
            foreach (var field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (field.IsDefined(typeof(ConfigAttribute), false))
                {
                    fields.Add(field);
                }
            }
            return fields;
        }

        private static string GetName(FieldInfo field)
        {
            return GetAttribute(field).Name;
        }

        private static ConfigAttribute GetAttribute(FieldInfo field)
        {
            return (ConfigAttribute)field.GetCustomAttributes(typeof(ConfigAttribute), false)[0];
        }

        private static object Parse(string text, Type type)
        {
            if (type == typeof(string))
            {
                return text;
            }
            if (type.IsEnum)
            {
                return Enum.Parse(type, text, true);
            }
            return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }

        private static string Format(object value)
        {
            if (value == null)
            {
                return string.Empty;
            }
            var formattable = value as IFormattable;
            if (formattable != null)
            {
                return formattable.ToString(null, CultureInfo.InvariantCulture);
            }
            return value.ToString();
        }

        /// <summary>
        /// Replaces the value of every line with that name, or adds a line at the end.
        /// </summary>
        private static void Set(List<KeyValuePair<string, string>> values, string name, string value)
        {
            var found = false;
            for (int i = 0; i < values.Count; i++)
            {
                if (values[i].Key == name)
                {
                    values[i] = new KeyValuePair<string, string>(name, value);
                    found = true;
                }
            }
            if (!found)
            {
                values.Add(new KeyValuePair<string, string>(name, value));
            }
        }

        private static void Write(string path, List<KeyValuePair<string, string>> values)
        {
            var folder = Path.GetDirectoryName(Path.GetFullPath(path));
            Directory.CreateDirectory(folder);
            var lines = new List<string>();
            foreach (var pair in values)
            {
                lines.Add(pair.Key + " " + pair.Value);
            }
            File.WriteAllLines(path, lines.ToArray());
        }
    }
}
