/*
 * Shows a player's level text in a bound field that Init centres.
 */
using Flash;
using Flash.Controls;

namespace FlashView.Controls.Matchmaking
{
	internal class PlayerLevelControl : Control
	{
		[Bind("level_txt")]
		private readonly TextField _playerLevel = new TextField();

		public string Text
		{
			get { return _playerLevel.Text; }
			set { _playerLevel.Text = value; }
		}

		protected override void Init()
		{
			_playerLevel.Align = TextAlignment.MiddleCenter;
		}
	}
}
