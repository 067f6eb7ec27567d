/*
 * Toggle text button with an icon image bound to the clip child named icon, auto-sized to its
 * picture, with its text positioned vertically automatically.
 */
using Flash;

namespace FlashView.Controls.Actions
{
	internal class EventButton : Flash.Controls.ToggleTextButton
	{
		protected override void Init()
		{
			base.Init();
			this._image.SizeMode = Flash.Controls.ImageSizeMode.AutoSize;
			this.AutopositionTextVertically = true;
		}

		[Bind( "icon" )]
		private readonly Flash.Controls.ImageBox _image = new Flash.Controls.ImageBox();

		public string Image
		{
			get { return this._image.Image; }
			set { this._image.Image = value; }
		}
	}
}
