/*
 * An image button with an index and a waiting animation clip. The index is read back in click
 * handlers, and the animation runs while PlayWaitingAnimation is true.
 */
using Flash;
using Flash.Controls;

namespace FlashView.Controls.MarketingWindow
{
	internal class MarketingImageButton : ImageButton
	{
		[Bind("anim")]
		private readonly MovieClip _anim = new MovieClip();
		private bool _playWaitingAnimation;

		public int Index { get; set; }

		public bool PlayWaitingAnimation
		{
			get { return _playWaitingAnimation; }
			set
			{
				// The clip restarts from frame 2 only when the value turns from false to true, so
				// setting true again keeps the running animation going.
				if (!_playWaitingAnimation && value)
				{
					_anim.GotoAndPlay(2);
				}
				_playWaitingAnimation = value;
				if (!value)
				{
					// Turning it off rewinds the clip to frame 1 and hides it.
					_anim.GotoAndStop(1);
				}
				_anim.Visible = value;
			}
		}

		protected override void Init()
		{
			base.Init();
		}
	}
}
