using Flash;
using UnityEngine;

namespace FlashView.Controls
{
	/// <summary>
	/// Greys a text field out while its control is disabled and gives it back the colour it had
	/// when this was made.
	/// </summary>
	internal class TextColorDisable
	{
		private readonly TextField _textField;
		private readonly Color _enabledColor;

		public TextColorDisable(TextField textField)
		{
			_textField = textField;
			_enabledColor = textField.TextColor;
		}

		public void Enable(bool enabled)
		{
			_textField.TextColor = enabled ? _enabledColor : Color.grey;
		}
	}
}
