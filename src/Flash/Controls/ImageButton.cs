namespace Flash.Controls
{
	/// <summary>
	/// A push button showing an image in its icon.
	/// </summary>
	public class ImageButton : Button
	{
		[Bind("icon")]
		private readonly ImageBox _icon = new ImageBox();

		public string Image
		{
			get { return _icon.Image; }
			set { _icon.Image = value; }
		}
	}
}
