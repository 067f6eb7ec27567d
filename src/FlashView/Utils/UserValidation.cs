/*
 * Validates player names and short names against length bounds and regex constraints supplied at
 * runtime. ApplyConstraints must run first with at least two patterns; until then every character
 * check passes. The first pattern and the remaining ones both reject text they match.
 * RemoveInvalidChars reuses the same check to strip a name down character by character.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace FlashView.Utils
{
    public static class UserValidation
    {
        private static string _nicknameSpecialRegex = string.Empty;
        private static string[] _regexList;

        /// <summary>
        /// The first entry becomes the special pattern and the rest become the general list. With a
        /// single entry the general list keeps its previous value, so character checks stay
        /// disabled on first use. An empty array makes First() throw InvalidOperationException.
        /// </summary>
        public static void ApplyConstraints(string[] regexList)
        {
            if (regexList == null)
                return;
            _nicknameSpecialRegex = regexList.First();
            if (regexList.Length > 1)
                _regexList = regexList.Skip(1).ToArray();
        }

        /// <summary>
        /// Full names must be 3 to 32 characters long.
        /// </summary>
        public static UserValidationResult CheckFullName(string name)
        {
            const int MinLenght = 3;
            const int MaxLenght = 32;
            return CheckName(name, MaxLenght, MinLenght);
        }

        /// <summary>
        /// Checks run in order: empty, then length (inclusive bounds), then characters, and the
        /// first failure is returned.
        /// </summary>
        private static UserValidationResult CheckName(string name, int maxLenght, int minLenght)
        {
            if (string.IsNullOrEmpty(name))
                return UserValidationResult.NameIsEmpty;

            if (name.Length < minLenght || name.Length > maxLenght)
                return UserValidationResult.BadLenght;

            if (!IsValidChars(name))
                return UserValidationResult.UnallowedChars;

            return UserValidationResult.Ok;
        }

        /// <summary>
        /// Short names must be 2 to 5 characters long.
        /// </summary>
        public static UserValidationResult CheckShortName(string name)
        {
            const int MinLenght = 2;
            const int MaxLenght = 5;
            return CheckName(name, MaxLenght, MinLenght);
        }

        private static bool IsValidChars(string text)
        {
            if (_regexList == null || string.IsNullOrEmpty(_nicknameSpecialRegex))
                return true;
            // A match on the special pattern rejects the text. Otherwise the text is valid only if
            // no non-null pattern in the list matches.
            if (Regex.IsMatch(text, _nicknameSpecialRegex))
                return false;

            return _regexList
                .Where(regex => regex != null)
                .All(regex => !Regex.IsMatch(text, regex));
        }

        /// <summary>
        /// Builds the result one character at a time. A character is kept only if the kept prefix
        /// plus that character still passes IsValidChars. A space is kept only when it is not
        /// first, not doubled and not the last input character. For example, "  a  b " becomes "a
        /// b". A null name throws on name.Length.
        /// </summary>
        public static string RemoveInvalidChars(string name)
        {
            var unlistedName = string.Empty;
            for (int i = 0; i < name.Length; i++)
            {
                if (name[i] == ' ')
                {
                    if (i != name.Length - 1 && unlistedName.Length > 0 && unlistedName.Last() != ' ')
                        unlistedName += name[i];
                    continue;
                }

                char curCh = name[i];
                if (IsValidChars(unlistedName + curCh))
                    unlistedName += curCh;
            }
            return unlistedName.Trim();
        }

        /// <summary>
        /// Returns the trimmed text after the first ']', for example "[TAG] Bob" gives "Bob". Names
        /// without ']' are just trimmed.
        /// </summary>
        public static string GetNameWithoutGuild(string name)
        {
            if (!string.IsNullOrEmpty(name))
            {
                var indexEnd = name.IndexOf("]");
                if (indexEnd != -1)
                {
                    return name.Substring(indexEnd+1).Trim();
                }
            }
            return name.Trim();
        }
    }
}
