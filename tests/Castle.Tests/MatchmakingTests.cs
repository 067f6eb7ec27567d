using System.Linq;
using Flash;
using FlashView.Controls.Matchmaking;
using FlashView.Screens;
using Player;
using ViewModel.Entities;
using Xunit;

namespace Castle.Tests
{
	public class MatchmakingTests : EngineTest
	{
		private const string Panel = "main/matchMaking_mc/grouping_pnl/";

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

		[Fact]
		public void AMapIsChosenByItsFirstWinBadgeAndTheSearchShowsTheQueueCountsUntilItsMatchIsDeclined()
		{
			StartOnline(0);
			ClickControl(Panel + "mapSelect_tb");
			Assert.True(FlashDisplay.Find(Panel + "mapButton_pnl/startGameButton_mc#4/firstWin").Visible);
			ClickControl(Panel + "mapButton_pnl/startGameButton_mc#4");

			StartSearch("Forest Pass");
			WaitFor(() => Requested("StartMatch", "\"map\":\"forest_pass\""));
			// The counts come with the search's answer, for the testers' debug panel.
			WaitFor(() => FlashDisplay.Find("main/debugMatchmaking_mc").Visible);
			Assert.Equal("11", ((TextField)FlashDisplay.Find("main/debugMatchmaking_mc/A_online")).Text);
			Assert.Equal("2", ((TextField)FlashDisplay.Find("main/debugMatchmaking_mc/B_2player")).Text);
			// The stand-in's file has the search find a match at once; it is declined.
			WaitFor(() => FlashDisplay.Find("main/matchMakingAccept_mc").Visible);
			ClickControl("main/matchMakingAccept_mc/cancel_btn");
			WaitFor(() => Requested("CancelMatch", "\"matchId\":\"m1\""));
		}

		[Fact]
		public void AFoundMatchIsAcceptedTheBattleProgramStartsAndTheCastleComesBack()
		{
			StartOnline(0);
			StartSearch("Forest Pass");

			WaitFor(() => FlashDisplay.Find("main/matchMakingAccept_mc").Visible);
			ClickControl("main/matchMakingAccept_mc/accept_btn");
			WaitFor(() => Requested("AcceptMatch", "\"matchId\":\"m1\""));
			WaitFor(() => System.Diagnostics.Process.GetProcessesByName("PW_Game.exe").Length > 0);
			Assert.Contains("mapId=forest_pass", Log.ToString());
			WaitFor(() => Log.ToString().Contains("Return from battleground, result=1"));
		}

		[Fact]
		public void ALordOnGuardDutyIsToldSoInsteadOfTheStartWindowAndSeesTheLeaveButton()
		{
			StartOnline(0);
			int now = (int)Lobby.Tools.Accessor.ComponentsAccessor.ModelData.ServerTime;
			Lobby.Tools.Accessor.ActionManager.UpdateModelData(CastleTypes.Utils.JSONParser.Read("{\"ModelData\":{\"LordInfo\":{\"GuardReleaseTime\":" + (now + 600) + "}}}"), Lobby.Tools.Accessor.ActionManager.ModelData, false);
			Frames(2);

			Assert.True(FlashDisplay.Find("main/errors_mc/eliteLeaveContainer_mc").Visible);
			ClickControl(Panel + "start_btn");
			Assert.Equal(UILocalization.TextResources.GuardLeaveErrorTooltipYouBanned, ((TextField)FlashDisplay.Find("main/dialog_mc/dialog_txt")).Text);
			Assert.False(FlashDisplay.Find("main/startGame_mc").Visible);
		}

		/// <summary>
		/// What the start window's play button sends for the map; the hero is picked from the
		/// window's heroes table, which lists heroes by their ranks.
		/// </summary>
		private static void StartSearch(string map)
		{
			GameScreen screen = (GameScreen)FlashDisplay.Find("main");
			screen.ForceDispatchEvent(new FlashView.Events.StartGameEvent(screen.ViewModels.Heroes.First(), screen.ViewModels.Maps.Maps.First(m => m.Name == map), false));
		}

		private bool Requested(string name, string arguments)
		{
			return Log.ToString().Split('\n').Any(l => l.StartsWith("CLI: Request " + name + ":") && l.Contains(arguments));
		}
	}
}
