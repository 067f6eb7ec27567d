namespace Flash.Controls
{
	/// <summary>
	/// Asks the tooltip to show this text.
	/// </summary>
	public class SystemTooltipFillEvent : Event
	{
		private readonly string _text;

		public SystemTooltipFillEvent(string text)
			: base(string.Empty, true)
		{
			_text = text;
		}

		public string Text
		{
			get { return _text; }
		}
	}
}
