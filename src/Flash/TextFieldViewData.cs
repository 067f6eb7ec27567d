namespace Flash
{
	/// <summary>
	/// How a text field's text lays out: the widest line, the number of lines, and how far the
	/// text runs past the field's width.
	/// </summary>
	public class TextFieldViewData
	{
		private readonly float _width;
		private readonly int _linesCount;
		private readonly float _expectedExtent;

		public TextFieldViewData(float width, int linesCount, float expectedExtent)
		{
			_width = width;
			_linesCount = linesCount;
			_expectedExtent = expectedExtent;
		}

		public float Width
		{
			get { return _width; }
		}

		public int LinesCount
		{
			get { return _linesCount; }
		}

		/// <summary>
		/// The width the text needs beyond the field's own; 0 when it fits.
		/// </summary>
		public float ExpectedExtent
		{
			get { return _expectedExtent; }
		}
	}
}
