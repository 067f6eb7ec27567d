using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;

namespace BadWordsRegex
{
    /// <summary>
    /// The expression that finds the words players may not use: the words of the BadWords text
    /// resource, one a line, as whole words in any case. Without that resource it finds nothing.
    /// </summary>
    public class BadWordsRegex
    {
        private const string WordsResource = "BadWords";

        private readonly Regex _regex;

        public BadWordsRegex()
        {
            var words = new List<string>();
            var asset = Resources.Load(WordsResource) as TextAsset;
            if (asset != null)
            {
                foreach (string line in asset.text.Split('\n'))
                {
                    string word = line.Trim();
                    if (word.Length != 0)
                        words.Add(Regex.Escape(word));
                }
            }

            _regex = words.Count == 0
                ? null
                : new Regex(@"\b(" + string.Join("|", words.ToArray()) + @")\b", RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
        }

        /// <summary>
        /// The bad words in the text.
        /// </summary>
        public IEnumerable<Match> Matches(string text)
        {
            if (_regex == null)
                return new Match[0];
            return _regex.Matches(text);
        }
    }
}
