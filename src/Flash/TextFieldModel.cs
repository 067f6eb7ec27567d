/*
 * Keeps the field's text with one Metrics entry per character, measured through FontStorage with
 * the font, size and style given to SetText. SetText stores plain text and drops any formatting.
 * SetFormatedText keeps the font of the last SetText, measures the whole text and then each run on
 * its own, so the font must already have been set through SetText.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Flash
{
	/// <summary>
	/// The text a text field holds, plain or formatted, with the size of each character as the
	/// engine measures it in the field's font size.
	/// </summary>
	internal class TextFieldModel : IModel_TextField
	{
		private string _text = string.Empty;
		private FormatedText _formatedText;
		private Font _font;
		private int _fontSize;
		private FontStyle _fontStyle;
		private List<Metrics> _charSet = new List<Metrics>();
		private List<KeyValuePair<object, List<Metrics>>> _formatedCharSet = new List<KeyValuePair<object, List<Metrics>>>();

		public string GetText()
		{
			return _text;
		}

		public void SetText(string text, Font font, int fontSize, FontStyle fontStyle)
		{
			// Null becomes empty text, so Measure never gets null.
			_text = text ?? string.Empty;
			_font = font;
			_fontSize = fontSize;
			_fontStyle = fontStyle;
			_formatedText = null;
			_charSet = Measure(_text);
			_formatedCharSet = new List<KeyValuePair<object, List<Metrics>>>();
		}

		public FormatedText GetFormatedText()
		{
			return _formatedText;
		}

		public void SetFormatedText(FormatedText formatedText)
		{
			_formatedText = formatedText;
			_text = formatedText.Text;
			_charSet = Measure(_text);
			_formatedCharSet = new List<KeyValuePair<object, List<Metrics>>>();
			foreach (KeyValuePair<object, string> run in formatedText.Runs)
			{
				_formatedCharSet.Add(new KeyValuePair<object, List<Metrics>>(run.Key, Measure(run.Value)));
			}
		}

		public List<Metrics> CharSet
		{
			get { return _charSet; }
		}

		public List<KeyValuePair<object, List<Metrics>>> FormatedCharSet
		{
			get { return _formatedCharSet; }
		}

		private List<Metrics> Measure(string text)
		{
			List<Metrics> result = new List<Metrics>(text.Length);
			foreach (char c in text)
			{
				Vector2 size = FontStorage.GetCharSize(_font, _fontSize, _fontStyle, c);
				// A newline takes no width but keeps its height. Each UTF-16 char gets one entry,
				// so the list is as long as the text.
				result.Add(new Metrics(c, c == '\n' ? 0f : size.x, size.y));
			}
			return result;
		}
	}
}
