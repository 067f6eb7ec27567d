/*
 * Extends the resource handler for population, where each Value or MaxValue change rewrites the
 * text as a value/max pair and moves the mask clip to one of two frames. The text first tries the
 * single-line format. When that text is longer than nine characters, the control switches to its
 * second frame and the text to the multi-line format.
 */
using Flash.Controls;
using FlashView.Animations;
using UILocalization;

namespace FlashView.Controls
{
	internal class PopulationResourceControlHandler
		: ResourceControlHandler
	{
		private const int OneString = 1;
		private const int TwoString = 2;

		private const int EnouthPopulation = 1;
		private const int NotEnouthPopulation = 2;

		private readonly SystemTooltipControl _control;
		private readonly Control _mask;

		public PopulationResourceControlHandler(SystemTooltipControl control, Flash.TextField textField, Control mask)
			: base(control, textField)
		{
			_control = control;
			_mask = mask;
			TextField.Align = Flash.TextAlignment.TopCenter;
		}

		public override int Value
		{
			get
			{
				return base.Value;
			}

			set
			{
				base.Value = value;
				// Overwrites the cost-formatted text that base.Value has just written.
				SetPopulationText();
				SetMaskVisualisation();
			}
		}

		/// <summary>
		/// Frame 1 while Value is below MaxValue, frame 2 once it reaches or passes it; e.g. 5 of
		/// 10 gives frame 1 and 10 of 10 gives frame 2.
		/// </summary>
		private void SetMaskVisualisation()
		{
			_mask.GotoAndStop(Value < MaxValue ? EnouthPopulation : NotEnouthPopulation);
		}

		public override int MaxValue
		{
			get
			{
				return base.MaxValue;
			}

			set
			{
				base.MaxValue = value;
				SetPopulationText();
				SetMaskVisualisation();
			}
		}

		/// <summary>
		/// Resets to the one-line frame and single-line text first, so a short text after a long
		/// one returns to one line; the length check measures that single-line text.
		/// </summary>
		private void SetPopulationText()
		{
			_control.GotoAndStop(OneString);
			TextField.Text = string.Format(TextResources.ResourcesWidgetPopulationArticleSingleLine, Value, MaxValue);
			TextField.MultiLine = false;
			TextField.UpdateLocalBounds();
			if (TextField.Text.Length > 9)
			{
				_control.GotoAndStop(TwoString);
				TextField.MultiLine = true;
				TextField.Text = string.Format(TextResources.ResourcesWidgetPopulationArticle, Value, MaxValue);
			}
		}
	}
}
