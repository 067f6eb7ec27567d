namespace Flash.Controls
{
	/// <summary>
	/// Asks the tooltip to show beside the target, placed as CentrateTooltip says, or to hide.
	/// </summary>
	public class VisibilityTooltipEvent : Event
	{
		private readonly bool _show;
		private readonly InteractiveObject _target;
		private readonly TooltipPosition _centrateTooltip;

		public VisibilityTooltipEvent(bool show, InteractiveObject target)
			: this(show, target, TooltipPosition.Default)
		{
		}

		public VisibilityTooltipEvent(bool show, InteractiveObject target, TooltipPosition centrateTooltip)
			: base(string.Empty, true)
		{
			_show = show;
			_target = target;
			_centrateTooltip = centrateTooltip;
		}

		public bool Show
		{
			get { return _show; }
		}

		public InteractiveObject Target
		{
			get { return _target; }
		}

		public TooltipPosition CentrateTooltip
		{
			get { return _centrateTooltip; }
		}
	}
}
