using System;
using System.Collections.Generic;
using UnityEngine;

namespace Flash
{
	/// <summary>
	/// A text box. An input field takes the characters typed while it has the focus, keeping to
	/// MaxLenght; the others only show their text. Text is measured with the engine's metrics in
	/// the field's font size; a multi-line field wraps its words at its width.
	/// </summary>
	public class TextField : InteractiveObject
	{
		private readonly TextFieldModel _model = new TextFieldModel();
		private TextFieldType _textFieldType = TextFieldType.Dynamic;
		private Color _textColor = Color.black;
		private TextAlignment _align = TextAlignment.TopLeft;
		private int _fontSize = 12;
		private bool _selected;
		private int _trimOverflowLength = 3;
		private int _carriagePos;

		public TextField()
		{
			SetModelText(string.Empty);
		}

		/// <summary>
		/// Raised after typing moved the caret, with the caret's bottom in the field's own space.
		/// </summary>
		public event Action<Vector2> OnCarriagePositionChanged;

		/// <summary>
		/// The caret's place in the text, where typing goes; setting the text puts it at the end.
		/// </summary>
		public int CarriagePos
		{
			get { return Math.Min(_carriagePos, _model.GetText().Length); }
			set { _carriagePos = Math.Max(0, Math.Min(value, _model.GetText().Length)); }
		}

		public virtual string Text
		{
			get { return _model.GetText(); }
			set
			{
				SetModelText(value);
				OnTextSetted(value);
			}
		}

		public TextFieldType TextFieldType
		{
			get { return _textFieldType; }
			set { _textFieldType = value; }
		}

		public Color TextColor
		{
			get { return _textColor; }
			set { _textColor = value; }
		}

		public TextAlignment Align
		{
			get { return _align; }
			set { _align = value; }
		}

		public int FontSize
		{
			get { return _fontSize; }
			set
			{
				_fontSize = value;
				SetModelText(Text);
			}
		}

		/// <summary>
		/// Extra space between words, in percent of the font size.
		/// </summary>
		public float WordSpacing { get; set; }

		public bool MultiLine { get; set; }

		/// <summary>
		/// The width follows the text.
		/// </summary>
		public bool AutoWidth { get; set; }

		/// <summary>
		/// The height follows the lines, never below MinHeight.
		/// </summary>
		public bool AutoHeight { get; set; }

		/// <summary>
		/// Width and height follow the text; a positive AutoSizeMaxWidth caps the width, and longer
		/// text wraps.
		/// </summary>
		public bool AutoSize { get; set; }

		public float AutoSizeMaxWidth { get; set; }

		public float MinHeight { get; set; }

		public Color CarriageColor { get; set; }

		public bool IsPassword { get; set; }

		/// <summary>
		/// The most characters typing may leave in the field; 0 for no limit.
		/// </summary>
		public int MaxLenght { get; set; }

		/// <summary>
		/// Getting the focus selects the whole text, so typing replaces it.
		/// </summary>
		public bool SelectTextOnFocus { get; set; }

		/// <summary>
		/// Text that does not fit is cut and ends with TrimOverflowLength dots.
		/// </summary>
		public bool TrimOverflow { get; set; }

		public int TrimOverflowLength
		{
			get { return _trimOverflowLength; }
			set { _trimOverflowLength = value; }
		}

		/// <summary>
		/// The most lines shown when trimming; 0 for no limit.
		/// </summary>
		public int TrimLinesLimit { get; set; }

		/// <summary>
		/// True when trimming cut the text.
		/// </summary>
		public bool IsTrimmed
		{
			get
			{
				if (!TrimOverflow)
				{
					return false;
				}
				List<float> lines = Layout();
				if (TrimLinesLimit > 0 && lines.Count > TrimLinesLimit)
				{
					return true;
				}
				return !MultiLine && BoxWidth() > 0f && lines[0] > BoxWidth();
			}
		}

		public int LineCount
		{
			get { return Layout().Count; }
		}

		/// <summary>
		/// The height of one line, which is the caret's height.
		/// </summary>
		public float CarriageHeight
		{
			get { return LineHeight(); }
		}

		/// <summary>
		/// What the text takes when laid out: its widest line, the lines, and how far it runs past
		/// the field's width.
		/// </summary>
		public TextFieldViewData TextFieldViewData
		{
			get
			{
				List<float> lines = Layout();
				float width = 0f;
				foreach (float line in lines)
				{
					width = Mathf.Max(width, line);
				}
				float box = BoxWidth();
				return new TextFieldViewData(width, lines.Count, box > 0f ? Mathf.Max(0f, width - box) : 0f);
			}
		}

		public override float Width
		{
			get
			{
				if (AutoWidth || AutoSize)
				{
					float width = TextFieldViewData.Width;
					return AutoSize && AutoSizeMaxWidth > 0f ? Mathf.Min(width, AutoSizeMaxWidth) : width;
				}
				return base.Width;
			}
			set { base.Width = value; }
		}

		public override float Height
		{
			get
			{
				if (AutoHeight || AutoSize)
				{
					return Mathf.Max(MinHeight, Layout().Count * LineHeight());
				}
				return base.Height;
			}
			set { base.Height = value; }
		}

		/// <summary>
		/// Sets the text from markup (see FormatedText); Text then reads the text without the tags.
		/// </summary>
		public void SetFormatedText(string text)
		{
			_model.SetFormatedText(new FormatedText(text));
			_carriagePos = _model.GetText().Length;
			OnTextSetted(Text);
		}

		/// <summary>
		/// Sets the text from markup; with keepWidth the field stops following the text's width
		/// and keeps the one it has.
		/// </summary>
		public void SetFormatedText(string text, bool keepWidth)
		{
			if (keepWidth)
			{
				float width = Width;
				AutoWidth = false;
				AutoSize = false;
				Width = width;
			}
			SetFormatedText(text);
		}

		/// <summary>
		/// Selects the whole text: the next character typed replaces it.
		/// </summary>
		public void SelectText()
		{
			_selected = true;
		}

		/// <summary>
		/// Called after Text or SetFormatedText set the text.
		/// </summary>
		protected virtual void OnTextSetted(string settedText)
		{
		}

		/// <summary>
		/// An input field types the event's character, or takes one off for Backspace, then the
		/// base raises GetEvent.
		/// </summary>
		protected override void OnGetEvent(Event e)
		{
			UnityEngine.Event key = e.UnityEvent;
			if (key != null && _textFieldType == TextFieldType.Input && key.type == EventType.KeyDown && TypeKey(key))
			{
				if (OnCarriagePositionChanged != null)
				{
					List<float> lines = Layout();
					OnCarriagePositionChanged(new Vector2(lines[lines.Count - 1], lines.Count * LineHeight()));
				}
			}
			base.OnGetEvent(e);
		}

		internal override void RaiseFocus(bool got)
		{
			_selected = got && SelectTextOnFocus;
			base.RaiseFocus(got);
		}

		internal override void CopyStateFrom(DisplayObject source)
		{
			base.CopyStateFrom(source);
			TextField field = source as TextField;
			if (field == null)
			{
				return;
			}
			_textFieldType = field._textFieldType;
			_textColor = field._textColor;
			_align = field._align;
			_fontSize = field._fontSize;
			WordSpacing = field.WordSpacing;
			MultiLine = field.MultiLine;
			AutoWidth = field.AutoWidth;
			AutoHeight = field.AutoHeight;
			AutoSize = field.AutoSize;
			AutoSizeMaxWidth = field.AutoSizeMaxWidth;
			MinHeight = field.MinHeight;
			IsPassword = field.IsPassword;
			MaxLenght = field.MaxLenght;
			TrimOverflow = field.TrimOverflow;
			_trimOverflowLength = field._trimOverflowLength;
			TrimLinesLimit = field.TrimLinesLimit;
			if (field._model.GetFormatedText() != null)
			{
				_model.SetFormatedText(field._model.GetFormatedText());
			}
			else
			{
				SetModelText(field.Text);
			}
		}

		protected override Rect MeasureBounds()
		{
			return new Rect(0f, 0f, TextFieldViewData.Width, Layout().Count * LineHeight());
		}

		/// <summary>
		/// True when the key changed the text.
		/// </summary>
		private bool TypeKey(UnityEngine.Event key)
		{
			string text = _selected ? string.Empty : Text;
			int caret = _selected ? 0 : CarriagePos;
			char c = key.character;
			if (key.keyCode == KeyCode.Backspace || c == '\b')
			{
				if (caret > 0)
				{
					text = text.Remove(caret - 1, 1);
					caret--;
				}
			}
			else if (c == '\n' || c == '\r')
			{
				if (!MultiLine)
				{
					return false;
				}
				text = text.Insert(caret, "\n");
				caret++;
			}
			else if (c != '\0' && !char.IsControl(c))
			{
				if (MaxLenght > 0 && text.Length >= MaxLenght)
				{
					return false;
				}
				text = text.Insert(caret, c.ToString());
				caret++;
			}
			else
			{
				return false;
			}
			_selected = false;
			SetModelText(text);
			_carriagePos = caret;
			return true;
		}

		private void SetModelText(string text)
		{
			_model.SetText(text, null, _fontSize, FontStyle.Normal);
			_carriagePos = _model.GetText().Length;
		}

		private float LineHeight()
		{
			GUIStyle style = new GUIStyle();
			style.fontSize = _fontSize;
			return style.CalcSize(new GUIContent(" ")).y;
		}

		/// <summary>
		/// The width the text may take before a multi-line field wraps it; 0 for no limit.
		/// </summary>
		private float BoxWidth()
		{
			if (AutoSize)
			{
				return AutoSizeMaxWidth;
			}
			return AutoWidth ? 0f : base.Width;
		}

		/// <summary>
		/// The widths of the lines the text is laid out in; at least one line.
		/// </summary>
		private List<float> Layout()
		{
			List<float> lines = new List<float>();
			List<Metrics> chars = _model.CharSet;
			float box = MultiLine || AutoSize ? BoxWidth() : 0f;
			float spacing = WordSpacing * _fontSize / 100f;
			float line = 0f;
			float word = 0f;
			foreach (Metrics metrics in chars)
			{
				if (metrics.Character == '\n')
				{
					lines.Add(line + word);
					line = 0f;
					word = 0f;
					continue;
				}
				if (metrics.Character == ' ')
				{
					line += word + metrics.Width + spacing;
					word = 0f;
					continue;
				}
				word += metrics.Width;
				if (box > 0f && line > 0f && line + word > box)
				{
					lines.Add(line);
					line = 0f;
				}
			}
			lines.Add(line + word);
			return lines;
		}
	}
}
