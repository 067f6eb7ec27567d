using Flash;
using FlashView.Controls.Matchmaking;
using ViewModel.Entities;
using Xunit;

namespace Castle.Tests
{
	public class MatchmakingTests : EngineTest
	{
		[Fact]
		public void WhileSearchingForABattleTheStartPanelShowsHowLongTheSearchHasTaken()
		{
			StartGameScreen screen = UniFlashPlayer.PushSwf<StartGameScreen>("FlashUI/startGame");
			MatchmakingTimerBlock timer = screen.Panel.GetChildByName<MatchmakingTimerBlock>("matchmakingTimer_mc");

			screen.MatchMaking.State = MatchmakingState.QueuingGlobal;
			Seconds(65.5f);

			Assert.True(timer.Visible);
			Assert.Equal("01:05", timer.Text);
		}
	}
}
