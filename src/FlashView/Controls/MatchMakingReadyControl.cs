/*
 * Shows how many players are ready out of the lobby size, as a counter text and a row of dots.
 * SetReadyPlayers picks the dots frame from the ready count and this control's frame from the
 * lobby size.
 */
using Flash;
using Flash.Controls;
using FlashView.Utils;

namespace FlashView.Controls
{
	internal class MatchMakingReadyControl : Control, IForceEventDispathcer
	{
		[Bind("dotsLine_mc")]
		private readonly Control _playersReady = new Control();

		[Bind("text_current")]
		private readonly TextField _txtReadyCounter = new TextField();

		/// <summary>
		/// Frame numbers of this control for each lobby size; larger lobbies use lower frames.
		/// </summary>
		private const int TenPlayers = 1;
		private const int EightPlayers = 2;
		private const int SixPlayers = 3;
		private const int FourPlayers = 4;
		private const int TwoPlayers = 5;
		private const int OnePlayer = 6;
		
		protected override void Init()
		{
			base.Init();
			SystemTooltipHelper.AddSystemTooltip(_txtReadyCounter, UILocalization.TextResources.MatchmakingReadyPlayersTooltip, this);
		}

		public void SetReadyPlayers(int ready, int count)
		{
			_txtReadyCounter.Text = string.Format(UILocalization.TextResources.MatchmakingWidgetReadyPlayers, ready, count);
			// Dots frames are ready+1, so 3 ready players shows frame 4; a value outside 0..10
			// leaves the dots unchanged.
			if (ready >= 0 && ready <= 10)
			{
				_playersReady.GotoAndStop(ready + 1);
			}
			GotoAndStop(GetFrameByMaxPlayersCount(count));
		}

		private int GetFrameByMaxPlayersCount(int count)
		{
			// Only sizes 1, 2, 4, 6 and 8 have their own frames; 8 gives frame 2, and any other
			// count, such as 10 or 5, uses the ten-player frame 1.
			switch (count)
			{
				case 1:
					return OnePlayer;
				case 2:
					return TwoPlayers;
				case 4:
					return FourPlayers;
				case 6:
					return SixPlayers;
				case 8:
					return EightPlayers;
				default:
					return TenPlayers;
			}
		}

		public void ForceDispatchEvent<T>(T evt) where T : Event
		{
			DispatchEvent(evt);
		}
	}
}
