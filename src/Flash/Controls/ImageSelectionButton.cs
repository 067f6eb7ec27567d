namespace Flash.Controls
{
	/// <summary>
	/// A selection button showing an image in its icon.
	/// </summary>
	public class ImageSelectionButton : SelectionButton
	{
		[Bind("icon")]
		private readonly ImageBox _icon = new ImageBox();

		public ImageBox Icon
		{
			get { return _icon; }
		}

		public string Image
		{
			get { return _icon.Image; }
			set { _icon.Image = value; }
		}
	}
}
