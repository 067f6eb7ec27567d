using System.Text;
using System.Text.RegularExpressions;

namespace BadWordsFilter
{
    /// <summary>
    /// Hides the words players may not use behind asterisks, so a text that changes under the
    /// filter holds such a word.
    /// </summary>
    public class BadWordsFilter
    {
        private readonly BadWordsRegex.BadWordsRegex _regex;

        public BadWordsFilter(BadWordsRegex.BadWordsRegex regex)
        {
            _regex = regex;
        }

        /// <summary>
        /// The text with each bad word replaced by as many asterisks as it has letters.
        /// </summary>
        public string FilterText(string text)
        {
            if (string.IsNullOrEmpty(text))
                return text;

            var result = new StringBuilder(text);
            foreach (Match match in _regex.Matches(text))
            {
                for (int i = match.Index; i < match.Index + match.Length; i++)
                    result[i] = '*';
            }
            return result.ToString();
        }
    }
}
