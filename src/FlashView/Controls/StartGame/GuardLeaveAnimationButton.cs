/*
 * Button with two overlay animation clips that start hidden. PlayAnim shows both and restarts them
 * from frame 1, and HideAnim hides both. The clips take no mouse input, so clicks reach the
 * button.
 */
using Flash;
using Flash.Controls;
using Flash.Utils;

namespace FlashView.Controls.StartGame
{
	internal class GuardLeaveAnimationButton : Button
	{
		[Bind("stopBack_mc")]
		private readonly MovieClip _backLimitAnim = new MovieClip();

		[Bind("stop_mc")]
		private readonly MovieClip _limitAnim = new MovieClip();


		public GuardLeaveAnimationButton()
		{
		}

		protected override void Init()
		{
			base.Init();
			_backLimitAnim.MouseEnabled = _backLimitAnim.MouseChildren = false;
			_limitAnim.MouseEnabled = _limitAnim.MouseChildren = false;
			HideAnim();
		}

		public void HideAnim()
		{
			ShowAnim(false);
		}


		private void ShowAnim(bool show)
		{
			// Both clips always share one visibility.
			_backLimitAnim.Visible = _limitAnim.Visible = show;
		}

		public void PlayAnim()
		{
			ShowAnim(true);
			_backLimitAnim.GotoAndPlay(1);
			_limitAnim.GotoAndPlay(1);
		}
	}
}
