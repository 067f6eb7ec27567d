namespace Flash.Controls
{
	/// <summary>
	/// A control with a tooltip: while the pointer is over it, its text is asked to show beside
	/// it (SystemTooltipFillEvent, then VisibilityTooltipEvent); leaving hides it.
	/// </summary>
	public class SystemTooltipControl : Control
	{
		private bool _tooltipShown;

		public string TooltipText { get; set; }

		public TooltipPosition TooltipPosition { get; set; }

		protected override void OnMouseOver(MouseEvent args)
		{
			base.OnMouseOver(args);
			if (string.IsNullOrEmpty(TooltipText))
			{
				return;
			}
			_tooltipShown = true;
			DispatchEvent(new SystemTooltipFillEvent(TooltipText));
			DispatchEvent(new VisibilityTooltipEvent(true, this, TooltipPosition));
		}

		protected override void OnMouseOut(MouseEvent args)
		{
			base.OnMouseOut(args);
			if (!_tooltipShown)
			{
				return;
			}
			_tooltipShown = false;
			DispatchEvent(new VisibilityTooltipEvent(false, this, TooltipPosition));
		}

		internal override void CopyStateFrom(DisplayObject source)
		{
			base.CopyStateFrom(source);
			SystemTooltipControl control = source as SystemTooltipControl;
			if (control != null)
			{
				TooltipText = control.TooltipText;
				TooltipPosition = control.TooltipPosition;
			}
		}
	}
}
