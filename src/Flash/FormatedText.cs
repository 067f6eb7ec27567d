using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace Flash
{
	/// <summary>
	/// Text with markup: &lt;br&gt; breaks the line, &lt;space:N&gt; puts N spaces, &lt;style:Name&gt;
	/// starts a run of that predefined style, &lt;/style&gt; goes back to the plain style; other tags
	/// (images) take no text. The runs are kept as style name and text.
	/// </summary>
	public class FormatedText
	{
		private static readonly Regex _tag = new Regex(@"<\s*(/?)\s*(\w*)\s*(?::\s*([^>]*))?>", RegexOptions.IgnoreCase);

		private readonly string _markup;
		private readonly List<KeyValuePair<string, string>> _runs = new List<KeyValuePair<string, string>>();
		private readonly string _text;

		public FormatedText(string markup)
		{
			_markup = markup ?? string.Empty;
			StringBuilder all = new StringBuilder();
			StringBuilder run = new StringBuilder();
			string style = string.Empty;
			int position = 0;
			foreach (Match match in _tag.Matches(_markup))
			{
				run.Append(_markup.Substring(position, match.Index - position));
				position = match.Index + match.Length;
				string name = match.Groups[2].Value.ToLowerInvariant();
				string argument = match.Groups[3].Value.Trim();
				if (name == "br")
				{
					run.Append('\n');
				}
				else if (name == "space")
				{
					int count;
					run.Append(' ', int.TryParse(argument, out count) ? count : 1);
				}
				else if (name == "style")
				{
					EndRun(style, run, all);
					style = match.Groups[1].Value == "/" ? string.Empty : argument;
				}
			}
			run.Append(_markup.Substring(position));
			EndRun(style, run, all);
			_text = all.ToString();
		}

		public string Markup
		{
			get { return _markup; }
		}

		/// <summary>
		/// The text as shown, without the tags.
		/// </summary>
		public string Text
		{
			get { return _text; }
		}

		/// <summary>
		/// The runs in order: the style's name (empty for plain text) and the run's text.
		/// </summary>
		public IList<KeyValuePair<string, string>> Runs
		{
			get { return _runs.AsReadOnly(); }
		}

		private void EndRun(string style, StringBuilder run, StringBuilder all)
		{
			if (run.Length == 0)
			{
				return;
			}
			_runs.Add(new KeyValuePair<string, string>(style, run.ToString()));
			all.Append(run);
			run.Length = 0;
		}
	}
}
