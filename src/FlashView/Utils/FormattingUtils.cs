/*
 * Turns the game's tag markup into plain display text and formats costs and resource bonuses with
 * localized strings. In ApplyFormatting, the order of the replacement steps decides which
 * whitespace and line breaks survive.
 */
using System;
using System.Text.RegularExpressions;

namespace FlashView.Utils
{
	public static class FormattingUtils
	{
		public const string NEW_LINE = "<br>";

		private const string ALL_TAGS = "<.*?>";
		private const string SPACES = "\\s+";
		private const string SPACES_TAG = @"<\s*space\s*(?:\:\s*(?<count>\d*))?\s*>";
		private const string LINE_BREAK = @"<\s*br\s*(?:\:\s*\d*)?\s*>";

		/// <summary>
		/// A missing or unparsable count gives one space: "&lt;space&gt;" yields one space and
		/// "&lt;space:3&gt;" yields three.
		/// </summary>
		static MatchEvaluator spacesTagEvaluator = x =>
		{
			int spaceCount;

			bool parsed = int.TryParse(x.Groups["count"].Value, out spaceCount);
			if (!parsed)
			{
				spaceCount = 1; //don't write default space value in markup
			}
			return string.Empty.PadLeft(spaceCount,' ');
		};

		public static string ApplyFormatting(string input)
		{
			if (string.IsNullOrEmpty(input))
				return string.Empty;

			string result = input;

			// This runs before br tags become "\r\n", so line breaks in the result come from br
			// tags and the cooldown and mana-cost images, not from newlines in the source.
			result = result.Replace("\r", string.Empty).Replace("\n", string.Empty); // remove newlines

			// This runs before space tags expand, so their padding is kept. It also reduces
			// "<image:TTline   fit=off>" to the single-space form matched below.
			result = Regex.Replace(result, SPACES, " ", RegexOptions.IgnoreCase | RegexOptions.Singleline); // replace multiple spacces with one
			result = Regex.Replace(result, LINE_BREAK, "\r\n", RegexOptions.IgnoreCase | RegexOptions.IgnorePatternWhitespace | RegexOptions.CultureInvariant); // replace line break tags with newlines
			result = Regex.Replace(result, SPACES_TAG, spacesTagEvaluator); // replace with spacesTags

			result = result.Replace("<image:gold>", string.Format(" {0}", UILocalization.TextResources.FormattingUtilsPrime));
			result = result.Replace("<image:energy_damage>", string.Format("({0})", UILocalization.TextResources.FormattingUtilsMag));
			result = result.Replace("<image:physical_damage>", string.Format("({0})", UILocalization.TextResources.FormattingUtilsPhys));
			result = result.Replace("<image:cooldown>", string.Format("\n{0}:", UILocalization.TextResources.FormattingUtilsCooldown));
			result = result.Replace("<image:manacost>", string.Format("\n{0}:", UILocalization.TextResources.FormattingUtilsEnergyCost));
			result = result.Replace("<style:TT_Title_Rang>", " ");
			result = result.Replace("<image:TTline fit=off>", string.Empty.PadLeft(30, '-'));


			// The lazy match strips each leftover tag on its own, so "<a>x<b>" gives "x".
			result = Regex.Replace(result, ALL_TAGS, string.Empty, RegexOptions.IgnoreCase); // remove all <...tags...> inbetween

			return result.TrimEnd('\r', '\n', ' ');
		}

		public static string GetCostFormattedText(int value)
		{
			// Integer division truncates: 1,500,000 gives "1" plus the million suffix, 150,000
			// gives "150" plus the thousand suffix, and 99,999 stays as it is.
			if (value > 999999)
				return (value / 1000000) + UILocalization.TextResources.MillionShortening;
			if (value > 99999)
				return (value / 1000) + UILocalization.TextResources.ThousandShortening;
			return value.ToString();
		}

		public static string GetResourceBounsText(int value, bool isPremium)
		{
			if (isPremium)
				return string.Format(UILocalization.TextResources.ProductionCyclePremiumText, value);
			else
				return "+" + value;
		}
	}
}
