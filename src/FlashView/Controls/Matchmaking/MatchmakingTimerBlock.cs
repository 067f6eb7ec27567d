/*
 * Exposes the matchmaking timer text field as a plain string property.
 */
using Flash;
using Flash.Controls;

namespace FlashView.Controls.Matchmaking
{
	internal class MatchmakingTimerBlock : Control
	{
		[Bind("matchmakingTimer_txt")]
		private readonly TextField _txtTimer = new TextField();
		
		public string Text
		{
			get { return _txtTimer.Text; }
			set { _txtTimer.Text = value; }
		}
	}
}
