namespace Flash
{
	/// <summary>
	/// The size one character takes in a text field.
	/// </summary>
	public class Metrics
	{
		private readonly char _character;
		private readonly float _width;
		private readonly float _height;

		public Metrics(char character, float width, float height)
		{
			_character = character;
			_width = width;
			_height = height;
		}

		public char Character
		{
			get { return _character; }
		}

		public float Width
		{
			get { return _width; }
		}

		public float Height
		{
			get { return _height; }
		}
	}
}
