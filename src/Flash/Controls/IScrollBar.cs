namespace Flash.Controls
{
	/// <summary>
	/// What a scrolled container asks of its scroll bar.
	/// </summary>
	public interface IScrollBar
	{
		/// <summary>
		/// Scrolls as little as needed to show the part from y, of that height, of the scrolled item.
		/// </summary>
		void EnsureVisiblePart(float y, float height);

		/// <summary>
		/// Takes the scrolled item's new height into account.
		/// </summary>
		void Update();
	}
}
