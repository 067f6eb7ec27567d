/*
 * Shows a formatted cost that turns red, with filters enabled, when it exceeds the available cash.
 */
using Flash;
using FlashView.Utils;
using Flash.Controls;
using UnityEngine;

namespace FlashView.Controls
{
	[FramesCountConstraint(4)]
	class HeroCostControl : Control
	{

		#region Controls
		[Bind("cost_txt")]
		private readonly TextField _text = new TextField();
		#endregion

		#region Fields
		private int _value;
		private int _cash;
		#endregion

		#region Constructors
		public HeroCostControl()
		{ }

		protected override void Init()
		{
			base.Init();
			// Sets the initial colour; with both values at 0 the cost counts as affordable.
			UpdateCostColor();
		}
		#endregion

		public int Value
		{
			get { return _value; }
			set
			{
				_value = value;
				_text.Text = FormattingUtils.GetCostFormattedText(value);
				UpdateCostColor();
			}
		}

		public int Cash
		{
			get { return _cash; }
			set
			{
				_cash = value;
				UpdateCostColor();
			}
		}

		private void UpdateCostColor()
		{
			// Example: Value 500 with Cash 400 is not enough, so the text turns red; equal values
			// count as enough.
			var enough = Value <= Cash;
			_text.TextColor = enough ? Color.white : new Color(1, 0, 0);
			_text.EnableFilters = !enough;
		}
	}
}
