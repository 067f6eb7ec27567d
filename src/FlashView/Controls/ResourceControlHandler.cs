/*
 * Holds a resource's current and maximum value for a tooltip control. It writes the value into the
 * text field and plays the change animation when the value differs. UpdateTextColor switches the
 * text between its starting colour and red.
 */
using Flash.Controls;
using FlashView.Animations;
using FlashView.Utils;
using TextField = Flash.TextField;

namespace FlashView.Controls
{
	internal class ResourceControlHandler
	{
		private readonly SystemTooltipControl _control;

		private readonly UnityEngine.Color _startTextColor;

		private int _value;

		private int _maxValue;


		public ResourceControlHandler(SystemTooltipControl control, TextField textField)
		{
			_control = control;
			TextField = textField;
			// Captured once so UpdateTextColor can restore it after showing red.
			_startTextColor = TextField.TextColor;
			_control.TooltipPosition = TooltipPosition.DownCenterTooltip;
		}

		public virtual int Value
		{
			get
			{
				return _value;
			}

			set
			{
				// Animates only on an actual change, while the text is rewritten on every set.
				if (_value != value)
					ResourceAnimation.AnimateChangeValue(_control);
				_value = value;
				TextField.Text = FormattingUtils.GetCostFormattedText(value);
			}
		}

		public virtual int MaxValue
		{
			get
			{
				return _maxValue;
			}

			set
			{
				_maxValue = value;
			}
		}

		protected readonly TextField TextField;

		public void UpdateTextColor()
		{
			// Red once the value reaches a non-zero max; a max of zero keeps the start colour,
			// e.g. 10 of 10 is red, 9 of 10 and 10 of 0 are not.
			TextField.TextColor = _maxValue > _value || _maxValue == 0 ? _startTextColor : new UnityEngine.Color(1, 0, 0);
		}
	}
}
