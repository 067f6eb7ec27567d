using System;

namespace Flash
{
	/// <summary>
	/// The screen's new size, in pixels.
	/// </summary>
	public class ResolutionEventArgs : EventArgs
	{
		private readonly int _width;
		private readonly int _height;

		public ResolutionEventArgs(int width, int height)
		{
			_width = width;
			_height = height;
		}

		public int Width
		{
			get { return _width; }
		}

		public int Height
		{
			get { return _height; }
		}
	}
}
