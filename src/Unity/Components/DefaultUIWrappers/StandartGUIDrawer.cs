using System;
using UnityEngine;

namespace Unity.Components.DefaultUIWrappers
{
	/// <summary>
	/// Lets an object that is no component draw with the immediate-mode GUI: calls the drawing
	/// function from OnGUI and the update function, if any, from Update.
	/// </summary>
	public class StandartGUIDrawer : MonoBehaviour
	{
		private Action _drawingFunction;
		private Action _updateFunction;

		public void Initialize(Action drawingFunction)
		{
			Initialize(drawingFunction, null);
		}

		public void Initialize(Action drawingFunction, Action updateFunction)
		{
			_drawingFunction = drawingFunction;
			_updateFunction = updateFunction;
		}

		private void Update()
		{
			if (_updateFunction != null)
			{
				_updateFunction();
			}
		}

		private void OnGUI()
		{
			if (_drawingFunction != null)
			{
				_drawingFunction();
			}
		}
	}
}
