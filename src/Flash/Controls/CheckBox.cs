namespace Flash.Controls
{
	/// <summary>
	/// A box with a caption that a click checks and unchecks.
	/// </summary>
	public class CheckBox : ToggleTextButton
	{
	}
}
