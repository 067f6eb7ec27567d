/*
 * Hands out successive UIElementConfig cells in a grid. Each Next returns the current cell, then
 * steps right by ElementsHorizontalDistance and wraps to a new row after LineVolume cells. The
 * returned Position is ScreenCorner with StartPosition.z, and the cell itself is placed in Inset.
 */
using UnityEngine;

namespace Unity.Components.DefaultUIWrappers
{
	public class UIPlacementPattern
	{
		public Vector2 ScreenCorner = new Vector2(0,0);
		public float LineDistance = 50;
		public float ElementsHorizontalDistance =50;
		public int LineVolume = 4;
		public Vector2 Size = new Vector2(50,50);
		public Vector3 StartPosition = new Vector3(250, 5, 0);

		private int _currentElementIndex;
		private float _lastx;	
		private float _lasty;	

		public UIPlacementPattern(Vector3 startPosition)
		{
			StartPosition = startPosition;
			_lastx = StartPosition.x;
			_lasty = StartPosition.y;
		}

		/// <summary>
		/// Uses the initializer StartPosition (250, 5, 0); a StartPosition changed later takes
		/// effect only after Reset.
		/// </summary>
		public UIPlacementPattern()
		{
			_lastx = StartPosition.x;
			_lasty = StartPosition.y;
		}

		public void Reset()
		{
			_currentElementIndex = 0;
			_lastx = StartPosition.x;
			_lasty = StartPosition.y;
		}


		/// <summary>
		/// Consumes positions - 1 cells and returns the next, so 0 and 1 both behave like Next; 3
		/// discards two cells.
		/// </summary>
		public UIElementConfig NextWithSkip(int positions)
		{
			for (int i = 0; i < positions-1; i++)
			{
				Next(); 
			}
			return Next();
		}
		
		public UIElementConfig Next()
		{
			UIElementConfig result = new UIElementConfig();

			float outx = _lastx;
			float outy = _lasty;

			// With LineVolume 4, start x 250 and spacing 50, calls return x 250, 300, 350, 400;
			// then y grows by LineDistance and x returns to 250.
			if (_currentElementIndex < LineVolume-1)
			{
				_lastx += ElementsHorizontalDistance;
				_currentElementIndex ++;
			}else
			{
				_currentElementIndex = 0;
				_lastx = StartPosition.x;
					_lasty += LineDistance;
			}

			result.Position = new Vector3(ScreenCorner.x, ScreenCorner.y, StartPosition.z);
			result.Inset = new Rect(outx, outy, Size.x, Size.y);
			return result;
		}
	}
}
