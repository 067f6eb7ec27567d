namespace Flash
{
	/// <summary>
	/// A mouse action on an interactive object: which button, and for the wheel how far it turned.
	/// </summary>
	public class MouseEvent : Event
	{
		/// <summary>
		/// The mouse buttons under the event's own name.
		/// </summary>
		public static class Buttons
		{
			public const MouseButton Left = MouseButton.Left;
			public const MouseButton Right = MouseButton.Right;
			public const MouseButton Middle = MouseButton.Middle;
		}

		private readonly MouseButton _button;
		private readonly float _delta;

		public MouseEvent(MouseButton button, float delta)
			: base(string.Empty, true)
		{
			_button = button;
			_delta = delta;
		}

		public MouseButton Button
		{
			get { return _button; }
		}

		/// <summary>
		/// Wheel turn: positive away from the user, negative towards; 0 for the other events.
		/// </summary>
		public float Delta
		{
			get { return _delta; }
		}
	}
}
