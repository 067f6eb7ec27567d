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
		/// <summary>
		/// Prefix of the grouping panel; it ends in a slash so that control names can be appended
		/// directly.
		/// </summary>
		private const string Panel = "main/matchMaking_mc/grouping_pnl/";

		[Fact]
		public void WhileSearchingForABattleTheStartPanelShowsHowLongTheSearchHasTaken()
		{
			// No server or login here: the panel is built on the screen's own view models, so
			// changing MatchMaking below is what the panel reacts to.
			StartGameScreen screen = UniFlashPlayer.PushSwf<StartGameScreen>("FlashUI/startGame");
			MatchmakingTimerBlock timer = screen.Panel.GetChildByName<MatchmakingTimerBlock>("matchmakingTimer_mc");

			screen.MatchMaking.State = MatchmakingState.QueuingGlobal;
			// Runs the fixed 1/30 s loop for 65.5 s of game time; 65 whole seconds read as minutes
			// and seconds give "01:05".
			Seconds(65.5f);

			Assert.True(timer.Visible);
			Assert.Equal("01:05", timer.Text);
		}

		[Fact]
		public void AMapIsChosenByItsFirstWinBadgeAndTheSearchShowsTheQueueCountsUntilCancelledAndItsFoundMatchIsDeclined()
		{
			StartOnline(0);
			ClickControl(Panel + "mapSelect_tb");
			// The same button StartSearch clicks; the StartMatch request below confirms it is
			// forest_pass.
			Assert.True(FlashDisplay.Find(Panel + "mapButton_pnl/startGameButton_mc#4/firstWin").Visible);
			StartSearch();
			// The heroId is the start window's default hero, picked in StartSearch.
			WaitFor(() => Requested("StartMatch", "\"map\":\"forest_pass\",\"heroId\":11"));
			// The counts come with the search's answer, for the testers' debug panel.
			WaitFor(() => FlashDisplay.Find("main/debugMatchmaking_mc").Visible);
			Assert.Equal("11", ((TextField)FlashDisplay.Find("main/debugMatchmaking_mc/A_online")).Text);
			Assert.Equal("2", ((TextField)FlashDisplay.Find("main/debugMatchmaking_mc/B_2player")).Text);
			// The server's average wait and its load (busy: the globe's first frame).
			Assert.Equal("01:35", ((TextField)FlashDisplay.Find(Panel + "average/average_timer")).Text);
			Assert.True(FlashDisplay.Find(Panel + "warning").Visible);
			// Pressing start again during the search asks for confirmation; the yes button cancels
			// the match the server named m1.
			ClickControl(Panel + "start_btn");
			ClickControl("main/dialog_mc/yes_btn");
			WaitFor(() => Requested("CancelMatch", "\"matchId\":\"m1\""));
			// The label going back to "Battle" shows the panel has left the searching state.
			WaitFor(() => ((TextField)FlashDisplay.Find(Panel + "start_btn/label_txt")).Text == "Battle");

			// The stand-in's file has the next search find a match at once; it is declined.
			int searched = Log.ToString().Length;
			ClickControl(Panel + "mapSelect_tb");
			StartSearch();
			WaitFor(() => FlashDisplay.Find("main/matchMakingAccept_mc").Visible);
			ClickControl("main/matchMakingAccept_mc/cancel_btn");
			WaitFor(() => Log.ToString().Substring(searched).Contains("CLI: Request CancelMatch:"));
		}

		[Fact]
		public void AFoundMatchIsAcceptedTheBattleProgramStartsAndTheCastleComesBackOfferingToJoinTheRunningMatchAgain()
		{
			StartOnline(0);
			ClickControl(Panel + "mapSelect_tb");
			StartSearch();

			WaitFor(() => FlashDisplay.Find("main/matchMakingAccept_mc").Visible);
			// Lets the accept window update its countdown text before it is read.
			Frames(2);
			Assert.Equal("00:29", ((TextField)FlashDisplay.Find("main/matchMakingAccept_mc/matchmakingTimer_txt")).Text);
			ClickControl("main/matchMakingAccept_mc/accept_btn");
			WaitFor(() => Requested("AcceptMatch", "\"matchId\":\"m1\""));
			WaitFor(() => Log.ToString().Contains("switch to InGame state"));
			Assert.False(FlashDisplay.Find("main/matchMakingAccept_mc").Visible);
			// The accepted match starts a separate battle program; the test waits until such a
			// process exists.
			WaitFor(() => System.Diagnostics.Process.GetProcessesByName("PW_Game.exe").Length > 0);
			Assert.Contains("spectatorMode=False, mapId=forest_pass", Log.ToString());
			WaitFor(() => Log.ToString().Contains("Return from battleground, result=1"));
			Seconds(3f);
			// No Fade object may remain once the castle is back from the battle.
			Assert.Null(UnityEngine.GameObject.Find("Fade"));
			// The music, silenced for the battle, is back at its level.
			Assert.Equal(Render.PerformanceController.MusicLevel * Render.PerformanceController.MasterSoundLevel, Unity.Components.SoundsManager.Sound.MusicVolume, 3);
			// The stand-in's match goes on: joined again, a new game of it starts the battle again.
			Assert.Equal(UILocalization.TextResources.MatchmakingReconnectDlgText, ((TextField)FlashDisplay.Find("main/matchMakingAccept_mc/text")).Text);
			// Marks the log so "Starting battleground" from the first battle cannot satisfy the
			// wait after reconnecting.
			int back = Log.ToString().Length;
			ClickControl("main/matchMakingAccept_mc/accept_btn");
			WaitFor(() => Requested("ReconnectToMatch", "\"matchId\":\"m1\""));
			WaitFor(() => Log.ToString().Substring(back).Contains("Starting battleground"));
		}

		[Fact]
		public void AMapThatAllowsBotsIsSearchedWithBotsAndShowsItsPictureTooltipAndTheHeroesBelowItsForce()
		{
			StartOnline(0);
			ClickControl(Panel + "mapSelect_tb");
			// Read as an ImageSelectionButton to check the picture and tooltip the map button
			// carries.
			Flash.Controls.ImageSelectionButton forestPass = (Flash.Controls.ImageSelectionButton)FlashDisplay.Find(Panel + "mapButton_pnl/startGameButton_mc#4");
			Assert.Equal("UI/Maps/ForestPass", forestPass.Image);
			Assert.Equal("Two teams of five fight for the pass through the forest.", forestPass.TooltipText);
			ClickControl(Panel + "mapButton_pnl/startGameButton_mc#4");
			// With the enemy team open the lord picks his hero first; the archer's force is below the map's.
			ClickControl(Panel + "enemyTeam_btn");
			ClickControl(Panel + "start_btn");
			Assert.False(((Flash.Controls.Button)FlashDisplay.Find("main/startGame_mc/scrollableContainer/listContainer#3/heroIcon_mc#2/heroIcon_sel")).Enabled);
			ClickControl("main/startGame_mc/play_btn");
			ClickControl(Panel + "start_btn");
			// The request must carry the ownHeroes and withBots flags, together with the map and
			// hero.
			WaitFor(() => Requested("StartMatch", "\"map\":\"forest_pass\",\"heroId\":11,\"ownHeroes\":true,\"withBots\":true"));
		}

		[Fact]
		public void AFriendOfTheLordsSideIsInvitedToThePartyAndKickedAndOneOfTheOtherSideToTheEnemyTeam()
		{
			StartOnline(0);
			ClickControl("main/mainWidget_mc/friends_tb");
			ClickControl("main/containers_mc/heroPanelTabFriends_sel/bookmark_mc");

			// The third listed friend's invite button is disabled, while the second's is enabled
			// and sends uid 2001 with enemy false.
			Assert.False(((Flash.Controls.Button)FlashDisplay.Find("main/containers_mc/friends_mc/friendsInviteLeft#3/invite_btn")).Enabled);
			ClickControl("main/containers_mc/friends_mc/friendsInviteLeft#2/invite_btn");
			WaitFor(() => Requested("InviteFriendToMatch", "\"uid\":2001,\"enemy\":false"));

			// The answer makes the lord the owner of a party with the friend: the party's map is
			// picked and the friend is kicked.
			WaitFor(() => Text("main/matchMaking_mc/matchmakingTeam1#4/heroPortraitBtn/name_txt") == "Sir Galahad");
			ClickControl(Panel + "mapSelect_tb");
			ClickControl(Panel + "mapButton_pnl/startGameButton_mc#4");
			WaitFor(() => Requested("ChangeMapForParty", "\"mapId\":\"forest_pass\""));
			ClickControl("main/matchMaking_mc/matchmakingTeam1#4/kick_btn");
			ClickControl("main/dialog_mc/yes_btn");
			WaitFor(() => Requested("KickPlayerFromParty", "\"ownerUid\":1001,\"memberUid\":2001"));

			// Morgana, of the other side, is found by name in an enemy slot's list.
			ClickControl(Panel + "enemyTeam_btn");
			ClickControl("main/matchMaking_mc/matchmakingTeam2/heroPortraitBtn");
			// The typed text filters the slot's list; Single then requires exactly one ComboBoxRow
			// line, and the path is the part before the first space.
			Program.Run("type main/matchMaking_mc/matchmakingTeam2/partyBox/inputText Mor");
			string row = FlashDisplay.Lines().Single(l => l.StartsWith("main/matchMaking_mc/matchmakingTeam2/partyBox/row_btn") && l.EndsWith(" ComboBoxRow"));
			Assert.Equal("Morgana", ((Flash.Controls.Button)FlashDisplay.Find(row.Split(' ')[0])).TooltipText);
			ClickControl(row.Split(' ')[0]);
			WaitFor(() => Requested("InviteFriendToMatch", "\"uid\":2002,\"enemy\":true"));
		}

		[Fact]
		public void APartyOfTwoStartsOnAPartyMapAndIsRefusedOnAMapWithSmallerTeams()
		{
			StartOnline(0);
			ClickControl("main/mainWidget_mc/friends_tb");
			ClickControl("main/containers_mc/heroPanelTabFriends_sel/bookmark_mc");
			ClickControl("main/containers_mc/friends_mc/friendsInviteLeft#2/invite_btn");
			WaitFor(() => Requested("InviteFriendToMatch", "\"uid\":2001,\"enemy\":false"));
			WaitFor(() => Text("main/matchMaking_mc/matchmakingTeam1#4/heroPortraitBtn/name_txt") == "Sir Galahad");
			// The lord's portrait picks his hero; the answer has both members ready.
			ClickControl("main/matchMaking_mc/matchmakingHeroIcon_mc/heroPortraitBtn");
			ClickControl("main/startGame_mc/play_btn");
			WaitFor(() => Requested("PickHeroForParty", "\"ownerUid\":1001,\"heroId\":11"));
			WaitFor(() => ((Flash.Controls.Button)FlashDisplay.Find(Panel + "start_btn")).Enabled);

			ClickControl(Panel + "mapSelect_tb");
			// Picking the map at #2 while in a party of two makes start show a refusal dialog
			// instead of the start window.
			ClickControl(Panel + "mapButton_pnl/startGameButton_mc#2");
			ClickControl(Panel + "start_btn");
			// The refusal text must be the localized resource formatted with 1.
			Assert.Equal(string.Format(UILocalization.TextResources.MatchmakingPartyTooBigForMap, 1), Text("main/dialog_mc/dialog_txt"));
			ClickControl("main/dialog_mc/ok_btn");
			ClickControl(Panel + "mapSelect_tb");
			ClickControl(Panel + "mapButton_pnl/startGameButton_mc#4");
			ClickControl(Panel + "start_btn");
			// After the refusal, the map at #4 is accepted and the party search is requested for
			// the owner 1001.
			WaitFor(() => Requested("StartPartyMatchmaking", "\"ownerUid\":1001"));
		}

		[Fact]
		public void TheTeamPickCountsDownAndShowsTheTeammatesTheEnemysReadyCountTheHeroesAndTheTeamsChat()
		{
			// The peer logs in to the chat server and joins #group-9 before the client starts, so
			// it can receive the team chat sent later.
			using (SystemServicesTests.IrcPeer peer = new SystemServicesTests.IrcPeer("Sir Galahad"))
			{
				peer.WaitUntilFree("U1001");
				peer.Send("JOIN #group-9");
				StartOnline(0);
				ClickControl(Panel + "mapSelect_tb");
				StartSearch();
				// The stand-in's file has the search gather a tambur after the queue.
				WaitFor(() => FlashDisplay.Lines().Contains("main/startGame_mc/chatContainer PreSelectHeroControl"));
				// Lets the team pick control fill its timer and lists before they are read.
				Frames(2);
				// The team pick counts its two minutes of hero pick, shows the teammate and the enemy's
				// ready count, and the rating range lets the heroes be picked.
				Assert.Equal("00:02", ((TextField)FlashDisplay.Find("main/startGame_mc/chatContainer/timerText")).Text);
				Assert.True(FlashDisplay.Find("main/startGame_mc/friend_mc#3").Visible);
				Assert.Equal("2", ((TextField)FlashDisplay.Find("main/startGame_mc/enemy_mc/counter_mc/level_txt")).Text);
				Assert.Contains("main/startGame_mc/scrollableContainer/listContainer#2/heroIcon_mc#2/heroIcon_sel ImageSelectionButton", FlashDisplay.Lines());

				// The team's chat is the team pick's channel on the chat server.
				Program.Run("type main/startGame_mc/chatContainer/chat_mc/input hello team");
				Program.Run("key Return");
				// The line appears in the client's own chat container at once, prefixed with the
				// channel and the lord's name.
				Assert.Contains(FlashDisplay.Lines(), l => l.StartsWith("main/startGame_mc/chatContainer/chat_mc/container/") && l.EndsWith(" \"[Party][Lord Tester]: hello team\""));
				// The same text must reach the peer on #group-9 from the nickname U1001.
				WaitFor(() => peer.Received.Any(l => l.StartsWith(":U1001!") && l.EndsWith("PRIVMSG #group-9 :hello team")));
			}
		}

		[Fact]
		public void AnInvitationFromAnotherPlayerOpensTheJoinDialogWhichAcceptsIt()
		{
			StartOnline(0);
			// The stand-in's second keepalive answer brings the invitation.
			Seconds(31f);
			// The invitation reuses the accept window, with the join text naming the inviter.
			WaitFor(() => FlashDisplay.Find("main/matchMakingAccept_mc").Visible);
			Assert.Equal(string.Format(UILocalization.TextResources.PartyJoinDialogText, "Sir Galahad"), ((TextField)FlashDisplay.Find("main/matchMakingAccept_mc/text")).Text);
			ClickControl("main/matchMakingAccept_mc/accept_btn");
			WaitFor(() => Requested("AcceptParty", "\"uid\":2001"));
		}

		[Fact]
		public void ALordOnGuardDutyIsToldSoInsteadOfTheStartWindowAndSeesTheLeaveButton()
		{
			StartOnline(0);
			int now = (int)Lobby.Tools.Accessor.ComponentsAccessor.ModelData.ServerTime;
			// Sets GuardReleaseTime to 600 after the current server time through the same update
			// the server's answers use, so the lord is on guard for the rest of the test.
			Lobby.Tools.Accessor.ActionManager.UpdateModelData(CastleTypes.Utils.JSONParser.Read("{\"ModelData\":{\"LordInfo\":{\"GuardReleaseTime\":" + (now + 600) + "}}}"), Lobby.Tools.Accessor.ActionManager.ModelData, false);
			// Gives the UI two frames to react to the changed model before it is checked.
			Frames(2);

			Assert.True(FlashDisplay.Find("main/errors_mc/eliteLeaveContainer_mc").Visible);
			ClickControl(Panel + "start_btn");
			// With the guard time in the future, start opens the banned dialog and the start
			// window stays hidden.
			Assert.Equal(UILocalization.TextResources.GuardLeaveErrorTooltipYouBanned, ((TextField)FlashDisplay.Find("main/dialog_mc/dialog_txt")).Text);
			Assert.False(FlashDisplay.Find("main/startGame_mc").Visible);
		}

		/// <summary>
		/// Picks Forest Pass in the open map list, then the start window's default hero plays it.
		/// </summary>
		private static void StartSearch()
		{
			// Needs the map list already open; every caller clicks mapSelect_tb first.
			ClickControl(Panel + "mapButton_pnl/startGameButton_mc#4");
			ClickControl(Panel + "start_btn");
			// Confirms the start window opened for Forest Pass before the default hero plays it.
			Assert.Equal("Forest Pass", ((TextField)FlashDisplay.Find("main/startGame_mc/mode_txt")).Text);
			ClickControl("main/startGame_mc/play_btn");
		}
	}
}
