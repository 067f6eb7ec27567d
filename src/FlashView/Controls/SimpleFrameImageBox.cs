/*
 * Control whose Image property passes straight through to the bound icon image box.
 */
using Flash;
using Flash.Controls;

namespace FlashView.Controls
{
	internal class SimpleFrameImageBox : Control
	{
		[Bind("icon")]
		private readonly ImageBox _portrait = new ImageBox();


		public string Image
		{
			get
			{
				return _portrait.Image;
			}

			set
			{
				_portrait.Image = value;
			}
		}
	}
}
