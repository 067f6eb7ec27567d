namespace Flash
{
	/// <summary>
	/// Where a text field places its text: the row names the vertical place, the column the
	/// horizontal one. Left, Center and Right place it horizontally on the top row.
	/// </summary>
	public enum TextAlignment
	{
		TopLeft,
		TopCenter,
		TopRight,
		MiddleLeft,
		MiddleCenter,
		MiddleRight,
		BottomLeft,
		BottomCenter,
		BottomRight,
		Left = TopLeft,
		Center = TopCenter,
		Right = TopRight
	}
}
