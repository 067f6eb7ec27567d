using System.Collections;

namespace Flash
{
	/// <summary>
	/// A grid of bits, Width by Height, each cell set or clear (the map's sections: set is
	/// occupied).
	/// </summary>
	public class BitSurface
	{
		private readonly BitArray _bits;

		public BitSurface(int width, int height)
		{
			Width = width;
			Height = height;
			_bits = new BitArray(width * height);
		}

		public int Width { get; private set; }

		public int Height { get; private set; }

		public bool this[int x, int y]
		{
			get { return _bits[y * Width + x]; }
			set { _bits[y * Width + x] = value; }
		}

		/// <summary>
		/// The cell, or clear for a cell outside the grid.
		/// </summary>
		public bool GetSafe(int x, int y)
		{
			if (x < 0 || y < 0 || x >= Width || y >= Height)
			{
				return false;
			}
			return this[x, y];
		}
	}
}
