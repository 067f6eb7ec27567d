using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text.RegularExpressions;
using CydeRa.NameMaps;

namespace ViewModel.Utils
{
    /// <summary>
    /// Fills the placeholders of a text template. "$(name)" takes the value of the first name map
    /// that knows the name, else the substitute of that id from the static data; a name nobody
    /// knows stays as written.
    /// </summary>
    public static class NameMapText
    {
        private static readonly Regex Placeholder = new Regex(@"\$\((?<name>[A-Za-z_][A-Za-z0-9_]*)\)");

        private static Dictionary<string, string> _substitutions = new Dictionary<string, string>();

        /// <summary>
        /// The texts that stand for an id (gold, silver, ...), from the static data.
        /// </summary>
        public static void LoadSubstitutions(Dictionary<string, string> substitutions)
        {
            _substitutions = substitutions;
        }

        /// <summary>
        /// The text with its placeholders filled from the maps (null maps are skipped); a null text
        /// gives an empty one.
        /// </summary>
        public static string Resolve(string text, params INameMap[] maps)
        {
            if (string.IsNullOrEmpty(text))
                return string.Empty;

            return Placeholder.Replace(text, match =>
            {
                string value = GetText(match.Groups["name"].Value, maps);
                return value ?? match.Value;
            });
        }

        private static string GetText(string name, INameMap[] maps)
        {
            if (maps != null)
            {
                foreach (INameMap map in maps)
                {
                    if (map == null)
                        continue;
                    object value = map.GetValue(name, maps);
                    if (value != null)
                        return ToText(value);
                }
            }

            string substitute;
            return _substitutions.TryGetValue(name, out substitute) ? substitute : null;
        }

        /// <summary>
        /// Fractions are shown with at most two decimals, the same in every culture.
        /// </summary>
        private static string ToText(object value)
        {
            if (value is float || value is double)
                return Convert.ToDouble(value).ToString("0.##", CultureInfo.InvariantCulture);
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The value of the source's public property of that name (case ignored), for entities that
        /// serve their own data as a name map; null when it has none.
        /// </summary>
        public static object GetPropertyValue(object source, string name)
        {
            PropertyInfo property = source.GetType().GetProperty(name,
                BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
            if (property == null || property.GetIndexParameters().Length != 0)
                return null;
            return property.GetValue(source, null);
        }
    }
}
