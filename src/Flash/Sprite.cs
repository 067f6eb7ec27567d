namespace Flash
{
	/// <summary>
	/// A container without a timeline.
	/// </summary>
	public class Sprite : DisplayObjectContainer
	{
	}
}
