/*
 * Displays an integer value in its text field; the caller can set the text colour, which is
 * write-only.
 */
using Flash;
using Flash.Controls;
using UnityEngine;

namespace FlashView.Controls
{
	[FramesCountConstraint(4)]
	class HeroLowLevelControl : Control
	{
		public HeroLowLevelControl()
		{
		}

		#region Controls
		[Bind("level_txt")]
		private readonly TextField _text = new TextField();
		#endregion

		#region Fields
		private int _value;
		#endregion

		public int Value
		{
			get { return _value; }
			set
			{
				_value = value;
				_text.Text = _value.ToString();
			}
		}

		public Color TextColor
		{
			set { _text.TextColor = value; }
		}
	}
}
