using System.Collections.Generic;
using System.Text;
using FlashView.Utils.FormatParser;
using UnityEngine;

namespace Flash
{
	/// <summary>
	/// Text with markup, built from the tree of the markup parser (<see cref="FormatParser"/>):
	/// &lt;br&gt; breaks the line, &lt;space:N&gt; puts N spaces, &lt;style:Name&gt; starts a run of
	/// that predefined style (on a new line after other text, as the parser marks it),
	/// &lt;image:Name&gt; puts that predefined image, which takes no text. The runs are kept as
	/// their style or image (null for plain text) and text.
	/// </summary>
	public class FormatedText
	{
		private readonly string _markup;
		private readonly List<KeyValuePair<object, string>> _runs = new List<KeyValuePair<object, string>>();
		private readonly StringBuilder _text = new StringBuilder();

		public FormatedText(string markup)
		{
			_markup = markup ?? string.Empty;
			Add(FormatParser.Parse(_markup), null);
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
			get { return _text.ToString(); }
		}

		/// <summary>
		/// The runs in order: the style or image (null for plain text) and the run's text.
		/// </summary>
		public IList<KeyValuePair<object, string>> Runs
		{
			get { return _runs.AsReadOnly(); }
		}

		private void Add(Entry entry, Style style)
		{
			switch (entry.EntryType)
			{
				case EntryType.Text:
					AddRun(style, entry.Text);
					break;
				case EntryType.BrTag:
					AddRun(style, "\n");
					break;
				case EntryType.UnaryTag:
					AddUnary(entry.Text, style);
					break;
				case EntryType.FormattingTag:
					if (entry.NewLineNeeded && _text.Length > 0)
					{
						AddRun(style, "\n");
					}
					Style predefined;
					if (FormatParser.PredefinedStyles.TryGetValue(FormatParser.TagArgument(entry.Text), out predefined))
					{
						style = predefined;
					}
					break;
			}
			foreach (Entry child in entry.Children)
			{
				Add(child, style);
			}
		}

		private void AddUnary(string tag, Style style)
		{
			string name = FormatParser.TagName(tag);
			string argument = FormatParser.TagArgument(tag);
			if (name == "space")
			{
				int count;
				AddRun(style, new string(' ', int.TryParse(argument, out count) ? count : 1));
			}
			Texture2D image;
			if (name == "image" && FormatParser.PredefinedImages.TryGetValue(argument, out image))
			{
				_runs.Add(new KeyValuePair<object, string>(image, string.Empty));
			}
		}

		private void AddRun(Style style, string text)
		{
			if (text.Length == 0)
			{
				return;
			}
			_runs.Add(new KeyValuePair<object, string>(style, text));
			_text.Append(text);
		}
	}
}
