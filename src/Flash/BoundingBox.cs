using UnityEngine;

namespace Flash
{
	/// <summary>
	/// A rectangle given by its top-left and bottom-right corners, y growing downwards.
	/// </summary>
	public struct BoundingBox
	{
		private readonly Vector2 _leftTop;
		private readonly Vector2 _rightBottom;

		public BoundingBox(Rect rect)
		{
			_leftTop = new Vector2(rect.x, rect.y);
			_rightBottom = new Vector2(rect.x + rect.width, rect.y + rect.height);
		}

		public Vector2 LeftTop
		{
			get { return _leftTop; }
		}

		public Vector2 RightBottom
		{
			get { return _rightBottom; }
		}
	}
}
