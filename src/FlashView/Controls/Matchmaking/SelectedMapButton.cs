/*
 * A toggle button with an image whose path is exposed as a string.
 */
using Flash;
using Flash.Controls;

namespace FlashView.Controls.Matchmaking
{
	internal class SelectedMapButton : ToggleButton
	{
		[Bind("img")]
		private readonly ImageBox _img = new ImageBox();

		public string Image
		{
			get { return _img.Image; }
			set { _img.Image = value; }
		}
	}
}
