namespace Flash
{
	/// <summary>
	/// A drawn shape: only its place and size are kept, nothing is drawn and it takes no input.
	/// </summary>
	public class Shape : DisplayObject
	{
	}
}
