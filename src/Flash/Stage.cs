namespace Flash
{
	/// <summary>
	/// The root of the display list: the movies the player shows are its children. It keeps the
	/// keyboard focus.
	/// </summary>
	public class Stage : DisplayObjectContainer
	{
		private InteractiveObject _focus;

		/// <summary>
		/// The object key events go to first; setting it raises LostFocus on the old one and
		/// GetFocus on the new one.
		/// </summary>
		public InteractiveObject Focus
		{
			get { return _focus; }
			set
			{
				if (_focus == value)
				{
					return;
				}
				InteractiveObject old = _focus;
				_focus = value;
				if (old != null)
				{
					old.RaiseFocus(false);
				}
				if (value != null)
				{
					value.RaiseFocus(true);
				}
			}
		}
	}
}
