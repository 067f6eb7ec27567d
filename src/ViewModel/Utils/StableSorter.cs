/*
 * Returns a new sorted list and leaves the input unchanged. Each item is paired with its input
 * position, and ties are broken on that position. For [b1, a, b2], where b1 and b2 compare equal,
 * the result is [a, b1, b2].
 */
using System;
using System.Collections.Generic;

namespace ViewModel.Utils
{
    /// <summary>
    /// Sorts keeping the order of equal items (List.Sort does not).
    /// </summary>
    internal static class StableSorter
    {
        public static List<T> Sort<T>(IEnumerable<T> items, Comparison<T> comparison)
        {
            var indexed = new List<KeyValuePair<int, T>>();
            int i = 0;
            foreach (T item in items)
                indexed.Add(new KeyValuePair<int, T>(i++, item));
            indexed.Sort((a, b) =>
            {
                int result = comparison(a.Value, b.Value);
                return result != 0 ? result : a.Key.CompareTo(b.Key);
            });
            return indexed.ConvertAll(p => p.Value);
        }
    }
}
