/*
 * Drives the lord's account dialogs and level-up window from an online start. Each test clicks its
 * way to a panel, types through ChangeName into the one reused input dialog, and waits for the
 * answer before reading the dialog or main widget. For a refused name, the input dialog's no_btn
 * being enabled again marks the answer.
 */
using System.Linq;
using Flash;
using Player;
using UnityEngine;
using Xunit;

namespace Castle.Tests
{
	/// <summary>The lord's level-up rewards and his account options, from the program's start.</summary>
	public class LordTests : EngineTest
	{
		[Fact]
		public void ARefusedNameGivesTheDialogBackAndAChangedOneEndsOnThePanel()
		{
			StartOnline(0);
			ClickControl("main/mainWidget_mc/esc_btn");
			ClickControl("main/escMenu_mc/escMenuAccount_btn");
			ClickControl("main/account_mc/accountName_btn");
			// The price is read before any attempt, while the dialog still quotes the change's
			// cost.
			string price = Text("main/inputDialog_mc/dialog_txt");

			ChangeName("Sir damn");
			// "Sir damn" is refused as uncensored and "Morgana" as taken. ok_btn dismisses each
			// refusal before the next try.
			WaitFor(() => ((Flash.Controls.Control)FlashDisplay.Find("main/inputDialog_mc/no_btn")).Enabled);
			Assert.Equal(UILocalization.TextResources.AccountInputedNickIsUncensored, Text("main/dialog_mc/dialog_txt"));
			ClickControl("main/dialog_mc/ok_btn");
			ChangeName("Morgana");
			WaitFor(() => ((Flash.Controls.Control)FlashDisplay.Find("main/inputDialog_mc/no_btn")).Enabled);
			string refused = Text("main/dialog_mc/dialog_txt");
			ClickControl("main/dialog_mc/ok_btn");
			ChangeName("Sir Lancelot");
			// The accepted name shows on the main widget, and the extra second lets the input
			// dialog close before the assertions.
			WaitFor(() => Text("main/mainWidget_mc/name_txt") == "Sir Lancelot");
			Seconds(1f);

			Assert.Contains("100", price);
			Assert.Contains("taken", refused);
			Assert.False(FlashDisplay.Find("main/inputDialog_mc").Visible);
			Assert.Equal("Your name has been changed.", Text("main/dialog_mc/dialog_txt"));
		}

		[Fact]
		public void TheSideChangesWhenTheModelAllowsItAndSaysWhyNotWhenNot()
		{
			// The edited file forbids the change while granting one free change, so the first
			// click only shows the not-available dialog.
			StartOnline(0, PlayerFile.Replace("\"CanChangeToDoct\": true", "\"CanChangeToDoct\": false").Replace("\"FREE_FRACTION_CHANGES\": 0", "\"FREE_FRACTION_CHANGES\": 1"));
			ClickControl("main/mainWidget_mc/esc_btn");
			ClickControl("main/escMenu_mc/escMenuAccount_btn");
			ClickControl("main/account_mc/accountFraction_btn");
			Assert.Equal(UILocalization.TextResources.AccountOptionsChangeFractionIsNotAvailable, Text("main/dialog_mc/dialog_txt"));
			ClickControl("main/dialog_mc/ok_btn");

			// Updating LordInfo directly allows the change without a restart. Typing the
			// confirmation word then sends ChangeFraction with an empty body.
			Lobby.Tools.Accessor.ComponentsAccessor.ModelData.LordInfo.Update(CastleTypes.Utils.JSONParser.Read("{\"CanChangeToDoct\": true}"));
			ClickControl("main/account_mc/accountFraction_btn");
			ChangeName(UILocalization.TextResources.AccountDialogChangeFractionCorrectWord);
			Sent("ChangeFraction", "{}");
		}

		[Fact]
		public void AFameGivenByTheConsoleOpensTheLevelUpWindowAndTakingTheRewardsAsksTheServer()
		{
			StartOnline(0);
			ClickControl("main/mainWidget_mc/build_tb");
			// The pine tree's plan is opened at level 6; one tavern may stand.
			Assert.Equal("6", Text(PlanTile("Pine Tree") + "/lowLevel/level_txt"));
			Assert.True(FlashDisplay.Find(PlanTile("Tavern") + "/lock").Visible);
			Assert.False(((Flash.Controls.Control)FlashDisplay.Find(PlanTile("Tavern") + "/constructBuild_btn")).Enabled);

			// The console asks the server for fame; its answer brings the lord to level 6.
			Player.Program.Run("key BackQuote");
			// Each console step is its own key or type command, with BackQuote before the typed
			// command and after Return.
			Player.Program.Run("type CommandLine give_fame 400");
			Player.Program.Run("key Return");
			Player.Program.Run("key BackQuote");
			WaitFor(() => FlashDisplay.Find("main/levelUp_mc").Visible);
			Assert.Equal("New building available", Text("main/levelUp_mc/heroContainer/newHero"));
			Assert.Equal("20", Text("main/levelUp_mc/heroContainer/heroItem/price/leftCost/cost_txt"));
			ClickControl("main/levelUp_mc/getLordReward_btn");

			// Taking the rewards sends the new level, 6, and hides the window.
			Sent("TakeLordLevelRewards", "{\"level\":6}");
			Assert.False(FlashDisplay.Find("main/levelUp_mc").Visible);
		}

		private void ChangeName(string name)
		{
			TextField input = (TextField)FlashDisplay.Find("main/inputDialog_mc/input");
			// Every attempt uses this one field, so it is emptied first. Two frames let the typed
			// characters land before yes_btn is clicked.
			input.Text = string.Empty;
			FlashDisplay.Focus(input);
			Input.Type(name);
			Frames(2);
			ClickControl("main/inputDialog_mc/yes_btn");
		}
	}
}
