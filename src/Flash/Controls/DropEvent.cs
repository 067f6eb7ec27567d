namespace Flash.Controls
{
	/// <summary>
	/// Raised on the object under the pointer when the left button is let go over it, so a drop
	/// target can take what is being dragged.
	/// </summary>
	public class DropEvent : Event
	{
		public DropEvent()
			: base(string.Empty, true)
		{
		}
	}
}
