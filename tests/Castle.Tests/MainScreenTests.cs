/*
 * Drives the castle's main screen through the engine harness. Each test starts a player, clicks
 * controls by their display-list path, and then checks what became visible or what request text
 * reached the log. Find resolves a path through FlashDisplay and fails with a dump of the whole
 * display list, which Screen builds, so a missing control shows the screen state it was missing
 * from. Paths use '#n' suffixes to tell apart children with the same name. The order of clicks in
 * each test matters, because each click acts on the state the previous one left.
 */
using Flash;
using Player;
using Xunit;

namespace Castle.Tests
{
	/// <summary>The castle's main screen as the user reaches it from the start: panels, menus, matchmaking, shop and quests.</summary>
	public class MainScreenTests : EngineTest
	{
		[Fact]
		public void TheMainPanelsMenuButtonOpensTheMenuAndDisablesTheZoom()
		{
			StartAsNewPlayer("adornSimbol_btn");
			// The zoom-in button starts enabled, so the later false assertion shows that the menu
			// turned it off rather than that it was never on.
			Assert.True(((Flash.Controls.Control)Find("main/mainWidget_mc/zoomIn_btn")).Enabled);

			ClickControl("main/mainWidget_mc/esc_btn");

			// Screen() is the failure message, so a failed visibility check prints the current
			// display list.
			Assert.True(Find("main/escMenu_mc").Visible, Screen());
			Assert.False(((Flash.Controls.Control)Find("main/mainWidget_mc/zoomIn_btn")).Enabled);
		}

		[Fact]
		public void TheMenusSettingsButtonSwitchesToTheOptionsAndReturnClosesTheMenu()
		{
			StartAsNewPlayer("adornSimbol_btn");
			ClickControl("main/mainWidget_mc/esc_btn");

			ClickControl("main/escMenu_mc/escMenuOptions_btn");
			Assert.True(Find("main/options_mc").Visible, Screen());
			Assert.False(Find("main/escMenu_mc").Visible);

			// After Settings the menu is hidden, so the menu button is clicked again to reopen it
			// before its back button can be reached.
			ClickControl("main/mainWidget_mc/esc_btn");
			ClickControl("main/escMenu_mc/escMenuBack_btn");
			Assert.False(Find("main/escMenu_mc").Visible, Screen());
		}

		[Fact]
		public void TakingPartInManeuversIsSentToTheServer()
		{
			StartAsNewPlayer("adornSimbol_btn");
			ClickControl("main/mainWidget_mc/esc_btn");
			ClickControl("main/escMenu_mc/escMenuOptions_btn");

			// A single click must leave manoeuvres on, since the logged body expects true, so the
			// checkbox starts unchecked for a new player.
			ClickControl("main/options_mc/options_pnl/maneoures_tb");

			Assert.Contains("Request not sent: SetManoeuvre {\"manoeuvre\":true}", Log.ToString());
		}

		[Fact]
		public void ANewNicknameTypedInTheAccountOptionsIsSentToTheServer()
		{
			StartAsNewPlayer("adornSimbol_btn");
			ClickControl("main/mainWidget_mc/esc_btn");
			ClickControl("main/escMenu_mc/escMenuAccount_btn");

			ClickControl("main/account_mc/accountName_btn");
			// Typed text goes to the focused field, so the input dialog's field is focused before
			// typing.
			FlashDisplay.Focus((TextField)Find("main/inputDialog_mc/input"));
			UnityEngine.Input.Type("Lancelot");
			// Two frames let the typed characters reach the field before the yes button reads it.
			Frames(2);
			ClickControl("main/inputDialog_mc/yes_btn");

			Assert.Contains("Request not sent: ChangeNickname {\"nickname\":\"Lancelot\"}", Log.ToString());
		}

		[Fact]
		public void TheBattleButtonOpensTheStartGameWindowAndTheMapPanelOffersTheMapsByType()
		{
			StartAsNewPlayer("adornSimbol_btn");

			ClickControl("main/matchMaking_mc/grouping_pnl/start_btn");
			Assert.True(Find("main/startGame_mc").Visible, Screen());
			// The map buttons are read only after mapSelect_tb is toggled; '#2' and '#4' tell
			// apart the startGameButton_mc children that share a name.
			ClickControl("main/matchMaking_mc/grouping_pnl/mapSelect_tb");

			Assert.Equal("Training Ground", ((TextField)Find("main/matchMaking_mc/grouping_pnl/mapButton_pnl/startGameButton_mc#2/label_txt")).Text);
			Assert.Equal("Forest Pass", ((TextField)Find("main/matchMaking_mc/grouping_pnl/mapButton_pnl/startGameButton_mc#4/label_txt")).Text);
		}

		[Fact]
		public void ANewQuestWithoutADialogueIsAcceptedWhenItsGiverIsClicked()
		{
			StartAsNewPlayer("adornSimbol_btn");

			// For a quest without a dialogue, a click on its giver's icon sends AcceptQuest at
			// once, here for quest id 1.
			ClickControl("main/quests_mc/questIcon_mc#2/quest_btn");

			Assert.Contains("Request not sent: AcceptQuest {\"questId\":1}", Log.ToString());
		}

		[Fact]
		public void AStartedQuestShowsItsObjectivesInTheQuestWindow()
		{
			// StartOnline(0) starts from a player whose quest is already started, so the same icon
			// opens the quest window instead of accepting.
			StartOnline(0);

			ClickControl("main/quests_mc/questIcon_mc#2/quest_btn");

			Assert.True(Find("main/quest_mc/quest_pnl").Visible, Screen());
			Assert.Equal("A Hero Arrives", ((TextField)Find("main/quest_mc/quest_pnl/textBig")).Text);
			Assert.Equal("Hire a hero", ((TextField)Find("main/quest_mc/quest_pnl/objective_mc#2/text")).Text);
		}

		[Fact]
		public void AKeyPressedOnABindingRebindsItAndResetBringsTheDefaultBack()
		{
			StartAsNewPlayer("adornSimbol_btn");
			ClickControl("main/mainWidget_mc/esc_btn");
			ClickControl("main/escMenu_mc/escMenuOptions_btn");
			ClickControl("main/options_mc/shortcuts_tab");
			// Path of the binding under test; a click on it waits for a key, and its text shows
			// the bound key.
			const string forward = "main/options_mc/shortcuts_pnl/categoryContainer/item#2/shortcutsLine#2/value";

			ClickControl(forward);
			// Q is tapped while the binding waits, and two frames pass before the binding is read.
			UnityEngine.Input.TapKey(UnityEngine.KeyCode.Q);
			Frames(2);
			ClickControl("main/options_mc/shortcuts_pnl/categoryContainer/item#2/title");
			Assert.Equal("Q", ((TextField)Find(forward)).Text);

			ClickControl("main/options_mc/shortcuts_pnl/reset_btn");
			// Reset brings back W, the default this binding is expected to have.
			Assert.Equal("W", ((TextField)Find(forward)).Text);
		}

		[Fact]
		public void StartingAGameSendsTheChosenMapAndTheLordsHeroOfThatClass()
		{
			StartAsNewPlayer("adornSimbol_btn");
			// The start-game window is bypassed: StartGameEvent is dispatched straight on the
			// screen, with the first hired hero and the first PvP map from its view models.
			FlashView.Screens.GameScreen screen = (FlashView.Screens.GameScreen)Find("main");
			ViewModel.Entities.Hero knight = System.Linq.Enumerable.First(screen.ViewModels.Heroes, h => h.IsHired);
			ViewModel.Entities.Map forest = screen.ViewModels.Maps.GetMaps(ViewModel.Entities.MapType.Pvp)[0];

			screen.ForceDispatchEvent(new FlashView.Events.StartGameEvent(knight, forest, true));

			// The chosen map gives forest_pass and the hired hero gives heroId 1; ownHeroes and
			// withBots both come out true.
			Assert.Contains("Request not sent: StartMatch {\"map\":\"forest_pass\",\"heroId\":1,\"ownHeroes\":true,\"withBots\":true}", Log.ToString());
		}

		[Fact]
		public void AServerErrorShowsADialogOverTheOpenMenuAndOkClosesOnlyTheDialog()
		{
			StartAsNewPlayer("adornSimbol_btn");
			// Player.Program.Run drives the pointer with text commands, and the move comes first
			// so that the click lands on the menu button.
			Player.Program.Run("move main/mainWidget_mc/esc_btn");
			Player.Program.Run("click main/mainWidget_mc/esc_btn");

			// The console raises an error with code 7 and the text Oops, and a second of play lets
			// its dialog appear.
			CydeRa.CLI.Execute("show_error 7 Oops");
			Seconds(1f);
			Assert.True(Find("main/dialog_mc").Visible, Screen());
			Assert.Contains("Oops", ((TextField)Find("main/dialog_mc/dialog_txt")).Text);
			ClickControl("main/dialog_mc/ok_btn");

			// OK closes only the dialog, and the menu opened before it stays visible.
			Assert.False(Find("main/dialog_mc").Visible);
			Assert.True(Find("main/escMenu_mc").Visible);
		}

		[Fact]
		public void HoveringAGuildInvitationShowsItsMenuAboveThePanelAndDeclineIsSent()
		{
			StartOnline(0);
			ClickControl("main/mainWidget_mc/friends_tb");

			// PointAt gives the pointer position over the invitation and hands back restore, which
			// is called only after the hover has had a second to open the context menu.
			System.Action restore;
			UnityEngine.Input.mousePosition = FlashDisplay.PointAt(Find("main/containers_mc/friends_mc/friendsGuildInvite#2"), out restore);
			Seconds(1f);
			restore();
			Assert.True(Find("main/containers_mc/friendContext").Visible, Screen());
			Assert.Equal("Accept", ((TextField)Find("main/containers_mc/friendContext/line_btn#2/txt")).Text);
			// '#3' is the line after Accept ('#2'). The request is not written within the click,
			// so the log is polled until it shows.
			ClickControl("main/containers_mc/friendContext/line_btn#3");
			WaitFor(() => Log.ToString().Contains("Request DeclineGuild"));

			// The pattern requires guildAuid 5002 inside the request's args.
			Assert.Matches("Request DeclineGuild: .*\"args\":{\"guildAuid\":5002}", Log.ToString());
			Assert.False(Find("main/containers_mc/friendContext").Visible);
		}

		[Fact]
		public void APremiumAccountFromTheServerShowsItsIconWithTheTimeLeft()
		{
			StartAsNewPlayer("adornSimbol_btn");
			Assert.False(Find("main/resources_mc/premiumIcon_mc").Visible);

			// The end is 7290 s from now, that is 2 h 1 min 30 s, and the icon shows "2 h 1 min",
			// so the seconds are dropped.
			long end = System.DateTimeOffset.UtcNow.ToUnixTimeSeconds() + 2 * 3600 + 90;
			// LordInfo.Update merges this JSON into the model as a server update would, and two
			// frames let the icon react.
			Lobby.Tools.Accessor.ComponentsAccessor.ModelData.LordInfo.Update(CastleTypes.Utils.JSONParser.Read("{\"PremiumAccountEnd\": " + end + "}"));
			Frames(2);

			Assert.True(Find("main/resources_mc/premiumIcon_mc").Visible, Screen());
			Assert.Equal("2 h 1 min", ((TextField)Find("main/resources_mc/premiumIcon_mc/value_txt")).Text);
		}

		private static DisplayObject Find(string path)
		{
			DisplayObject found = FlashDisplay.Find(path);
			// A null result fails here with the path and the whole screen, rather than as a
			// NullReferenceException in the caller.
			Assert.True(found != null, "no " + path + "\n" + Screen());
			return found;
		}

		private static string Screen()
		{
			// One line per display object, as FlashDisplay.Lines reports them.
			return string.Join("\n", FlashDisplay.Lines());
		}
	}
}
