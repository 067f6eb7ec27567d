namespace Flash
{
	/// <summary>
	/// A child's entry in its container's display list.
	/// </summary>
	public class DisplayInstance
	{
		private readonly DisplayObject _displayObject;

		public DisplayInstance(DisplayObject displayObject)
		{
			_displayObject = displayObject;
		}

		public DisplayObject DisplayObject
		{
			get { return _displayObject; }
		}
	}
}
