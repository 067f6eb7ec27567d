/*
 * Plays the hero screens end to end from a started client, driving the hero list, the hero
 * window's statistics and talents tabs, the academy and the start-game window. It drives them with
 * ClickControl, Program.Run commands and view events dispatched to panels. Results are read back
 * from text fields found by display path and from the log, whose request lines the assertions and
 * Sent match. Repeated children carry a #n suffix: heroItem_mc#2 is the knight, #3 the archer and
 * #4 the mage, and talentManageSetIcon_mc#n shows set position n - 2, so #16 is position 14. Most
 * talent tests start from OpenKnightTalents.
 */
using System.Collections.Generic;
using System.Linq;
using Flash;
using FlashView.Controls.ContainersWidget.Heroes;
using FlashView.Events;
using FlashView.Screens;
using Player;
using ViewModel.Entities;
using ViewModel.Models;
using Xunit;

namespace Castle.Tests
{
	/// <summary>Heroes and talents, from the program's start.</summary>
	public class HeroesTests : EngineTest
	{
		/// <summary>
		/// Path prefix of the hero panel; tests append a hero item and one of its buttons.
		/// </summary>
		private const string Heroes = "main/containers_mc/heroPanelContainer_mc/";

		[Fact]
		public void HiringAHeroOnSaleAsksTheServerAndTheInfoButtonOpensTheHeroWindowAndTheHeroSpeaks()
		{
			StartAsNewPlayer("adornSimbol_btn");

			// In this start the hire goes to the log as a request not sent, so the first assertion
			// reads that line rather than an answer.
			ClickControl(Heroes + "heroItem_mc#3/heroPanelBuy_btn");
			// A user points at the button first; a bare click clicks there.
			Player.Program.Run("move " + Heroes + "heroItem_mc#2/heroPanelInfo_btn");
			Player.Program.Run("click");

			Assert.Contains("Request not sent: HireHero {\"persistentId\":950961012}", Log.ToString());
			Assert.DoesNotContain("Exception", Log.ToString());
			Assert.True(FlashDisplay.Find("main/heroManage_mc").Visible);
			Assert.Equal("Knight", ((TextField)FlashDisplay.Find("main/heroManage_mc/heroStats_pnl/heroSkin/heroName_txt")).Text);
			Assert.Contains("Asks/Knight", UnityEngine.Object.FindObjectsOfType<UnityEngine.AudioSource>().Where(s => s.isPlaying).Select(s => s.clip.name));
		}

		[Fact]
		public void AHeroAboveTheLordsLevelShowsTheLevelAndPriceAndCannotBeHired()
		{
			StartAsNewPlayer("adornSimbol_btn");
			MovieClip mage = (MovieClip)FlashDisplay.Find(Heroes + "heroItem_mc#4");

			// The mage needs level 5, so the click leaves his item on frame 3 with the level and
			// price shown, and no HireHero request is made.
			ClickControl(Heroes + "heroItem_mc#4/heroPanelBuy_btn");

			Assert.Equal(3, mage.CurrentFrame);
			Assert.Equal("5", ((TextField)FlashDisplay.Find(Heroes + "heroItem_mc#4/lowLevel/level_txt")).Text);
			Assert.Equal("3000", ((TextField)FlashDisplay.Find(Heroes + "heroItem_mc#4/priceControl/leftCost/cost_txt")).Text);
			Assert.DoesNotContain("HireHero", Log.ToString());
		}

		[Fact]
		public void StatButtonsOfTheStatisticsTabSpendAPointOnTheirOwnStat()
		{
			StartAsNewPlayer("adornSimbol_btn");
			ClickControl(Heroes + "heroItem_mc#2/heroPanelInfo_btn");
			Hero knight = ((HeroControl)FlashDisplay.Find(Heroes + "heroItem_mc#2")).ViewModelItem;

			DisplayObject stats = FlashDisplay.Find("main/heroManage_mc/heroStats_pnl");
			// The events go straight to the statistics panel, with the knight taken from his list
			// item's view model. The test accepts either Endurance or Wil as the stat named in the
			// second request.
			stats.DispatchEvent(new HeroStatButtonEvent(knight, StatType.Intellect));
			stats.DispatchEvent(new HeroStatButtonEvent(knight, StatType.Wil));
			Frames(2);

			Assert.Contains("Request not sent: IncreaseStat {\"heroId\":", Log.ToString());
			Assert.Contains("\"stat\":\"Intellect\",\"value\":1}", Log.ToString());
			Assert.Matches("\"stat\":\"(Endurance|Wil)\",\"value\":1}", Log.ToString());
		}

		[Fact]
		public void MovingAnEmptyTalentSetCellToTheLibraryOrDeletingNoTalentsSendsNothing()
		{
			StartAsNewPlayer("adornSimbol_btn");
			ClickControl(Heroes + "heroItem_mc#2/heroPanelInfo_btn");
			ClickControl("main/heroManage_mc/tab2_mc");

			// Position 0 holds no talent for the new player, so moving it only logs that fact, and
			// an empty delete list sends nothing.
			Talents.DispatchEvent(new DropTalentSet2LibraryEvent(0));
			Talents.DispatchEvent(new DeleteTalentsEvents(new List<Talent>()));
			Frames(2);

			Assert.Contains("Talent not exist at position 0 in hero", Log.ToString());
			Assert.DoesNotContain("MoveItemFromTalentSetToUserInventory", Log.ToString());
			Assert.DoesNotContain("RemoveTalents", Log.ToString());
		}

		[Fact]
		public void TalentsTabPutsALibraryTalentIntoTheSetSwapsItAndSetsItsActionBarKey()
		{
			OpenKnightTalents();

			// Library talent 0 is Id 31 and goes to the empty position 1, while positions 0 and 14
			// hold talents 21 and 22. The action-bar request still names talent 22 at position 14,
			// so the swap has not changed the set when the third event is handled.
			Talents.DispatchEvent(new DropLibrary2TalentSetEvent(1, LibraryTalent(0)));
			Talents.DispatchEvent(new DropTalentSet2TalentSetEvent(0, 14));
			Talents.DispatchEvent(new ActionBarIndexEvent(3, 14));

			Sent("MoveItemFromUserInventoryToTalentSet", "\"heroId\":11,\"talentId\":31,\"position\":1,\"swapTalentId\":0");
			Sent("SwapItemsInTalentSet", "\"heroId\":11,\"position\":0,\"talentId\":21,\"position2\":14,\"talent2Id\":22");
			Sent("ChangeTalentSetItemActionBarIndex", "\"heroId\":11,\"actionBarIndex\":3,\"position\":14,\"talentId\":22");
		}

		[Fact]
		public void LibraryHoldsThePlayersFreeTalentsWithoutTheFullWarning()
		{
			OpenKnightTalents();

			Assert.Equal(3, Library.Count);
			Assert.Equal("", ((TextField)FlashDisplay.Find("main/heroManage_mc/talents_pnl/error")).Text);
		}

		[Fact]
		public void UpgradingATalentMergesTheConsumedTalentsIntoIt()
		{
			OpenKnightTalents();

			// The request carries the upgraded talent's Id and the consumed Ids in the order
			// given.
			Talents.DispatchEvent(new TalentUpgradeEvent(LibraryTalent(0), new List<Talent> { LibraryTalent(1), LibraryTalent(2) }));

			Sent("MergeTalents", "\"talentId\":31,\"sourceIds\":[32,33]");
		}

		[Fact]
		public void UnbindingAndDeletingLibraryTalentsAskTheServer()
		{
			OpenKnightTalents();

			Talents.DispatchEvent(new UnsoulBoundEvent(LibraryTalent(1), false));
			// Deleting a single talent still sends a list of Ids.
			Talents.DispatchEvent(new DeleteTalentsEvents(LibraryTalent(2)));

			Sent("ClearItemSoulbound", "\"talentId\":32,\"useLamp\":false");
			Sent("RemoveTalents", "\"talentIds\":[33]");
		}

		[Fact]
		public void BrowsingToAnOwnedSkinOfAHiredHeroSelectsIt()
		{
			StartOnline(0);
			ClickControl(Heroes + "heroItem_mc#2/heroPanelInfo_btn");

			// Waiting until the name shows Golden Armour, skin 41, makes the second arrow click
			// start from the selected skin, giving Winter Furs.
			ClickControl("main/heroManage_mc/heroStats_pnl/heroSkin/right");
			Sent("SelectSkin", "\"heroId\":11,\"skinId\":41");
			WaitFor(() => Text("main/heroManage_mc/heroStats_pnl/heroSkin/heroName_txt") == "Golden Armour");
			ClickControl("main/heroManage_mc/heroStats_pnl/heroSkin/right");

			Assert.Equal("Winter Furs", Text("main/heroManage_mc/heroStats_pnl/heroSkin/heroName_txt"));
		}

		[Fact]
		public void TheStatisticsTabShowsTheHerosStatsAndRankAndSpendsAndResetsPoints()
		{
			StartOnline(0);
			ClickControl(Heroes + "heroItem_mc#2/heroPanelInfo_btn");
			const string stats = "main/heroManage_mc/heroStats_pnl/";

			// Points left: the max-level view of the static data.
			Assert.Equal("96", Text(stats + "strengthVal_txt"));
			Assert.Equal("120", Text(stats + "budgetVal_txt"));
			Assert.Equal("80 / 100", Text(stats + "bodrVal_txt"));
			Assert.Equal("Veteran", Text(stats + "heroRank_txt"));
			Assert.Equal("4", Text(stats + "devPointsVal_txt"));
			// Spending and resetting are checked through the requests. The reset first asks in a
			// dialog quoting 60 gold, and only yes_btn sends ResetHeroStats.
			ClickControl(stats + "strengthInc_btn");
			ClickControl(stats + "resetPoints_btn");
			Assert.Contains("60 gold", Text("main/dialog_mc/dialog_txt"));
			ClickControl("main/dialog_mc/yes_btn");

			Sent("IncreaseStat", "{\"heroId\":11,\"stat\":\"Strength\",\"value\":1}");
			Sent("ResetHeroStats", "{\"heroId\":11}");
		}

		[Fact]
		public void TheStatisticsTabWorksOutEachHerosDerivedStatsAtBothLevelsAndShowsTheStatTooltips()
		{
			StartOnline(0);
			const string stats = "main/heroManage_mc/heroStats_pnl/";
			ClickControl(Heroes + "heroItem_mc#2/heroPanelInfo_btn");
			string knight = DerivedStats();
			// Escape closes the knight's window, and the wait lets it finish before the archer's
			// info button is clicked.
			UnityEngine.Input.TapKey(UnityEngine.KeyCode.Escape);
			Seconds(1f);
			ClickControl(Heroes + "heroItem_mc#3/heroPanelInfo_btn");
			string archer = DerivedStats();
			// Row 3 switches the archer's view to his other level, which gives the smaller figures
			// of the third assertion.
			ClickControl(stats + "combobox/chatCombo_btn");
			ClickControl(stats + "combobox/rowContainer/row_btn#3");

			Assert.Equal("92 - 131|1.28|17%|19%|39%|19%", knight);
			Assert.Equal("54 - 77|1.72|31%|8%|23%|17%", archer);
			Assert.Equal("24 - 35|1.02|11%|2%|9%|8%", DerivedStats());
			Assert.Equal("Strength makes attacks hit harder.", Hover(stats + "strengthVal_txt"));
			Assert.Equal("The chance of a critical hit, from Dexterity.", Hover(stats + "critChance_txt"));
		}

		/// <summary>Damage, attacks a second, critical chance, penetration and both resistances as the statistics tab shows them.</summary>
		private static string DerivedStats()
		{
			const string stats = "main/heroManage_mc/heroStats_pnl/";
			// The field order fixes the expected strings. For example, the knight's "92 -
			// 131|1.28|17%|19%|39%|19%" is damage 92 to 131, 1.28 attacks a second, 17% critical
			// chance, 19% penetration, then 39% physical and 19% energy resistance.
			return string.Join("|", new[] { "damageVal_txt", "apmVal_txt", "critChanceVal_txt", "punchingVal_txt", "phisicalResVal_txt", "energyResVal_txt" }.Select(f => Text(stats + f)));
		}

		[Fact]
		public void TheArchersSkinNotOwnedShowsItsPriceAndIsBoughtAndHisMaxLevelStatsAreHis()
		{
			StartOnline(0);
			ClickControl(Heroes + "heroItem_mc#3/heroPanelInfo_btn");
			Assert.Equal("40", Text("main/heroManage_mc/heroStats_pnl/strengthVal_txt"));

			ClickControl("main/heroManage_mc/heroStats_pnl/heroSkin/right");
			Assert.Equal("Forest Cloak", Text("main/heroManage_mc/heroStats_pnl/heroSkin/heroName_txt"));
			// Forest Cloak is not owned, so its buy button shows the cost of 80. After the buy the
			// button hides and the name stays.
			Assert.Equal("80", Text("main/heroManage_mc/heroStats_pnl/heroSkin/heroBtns_mc/buy_btn/cost_txt"));
			ClickControl("main/heroManage_mc/heroStats_pnl/heroSkin/heroBtns_mc/buy_btn");
			Sent("BuySkin", "736483264");
			WaitFor(() => !FlashDisplay.Find("main/heroManage_mc/heroStats_pnl/heroSkin/heroBtns_mc/buy_btn").Visible);

			Assert.Equal("Forest Cloak", Text("main/heroManage_mc/heroStats_pnl/heroSkin/heroName_txt"));
		}

		[Fact]
		public void TheAcademyOpensTheBestHerosTalentsWhoseActiveTalentGoesOnTheActionBarAndOffByADragOutside()
		{
			StartOnline(0);
			// The academy opens hero 11's talents. Set icon #2 is position 0 holding talent 21,
			// and bar frame #3 goes out as action bar index 1.
			Program.Run("click3d HeroesAcademy");
			const string talents = "main/heroManage_mc/talents_pnl/";
			const string bar = talents + "talentManageActionBarActive_pnl/talentManageActionBarActiveFrame_mc#";

			Assert.Equal("Will: +6.0", Text(talents + "dropMenuContainer_mc/dropContainerItem_mc#4/acc_btn/label_txt"));
			Program.Run("drag " + talents + "talentManageSetIcon_mc#2/icon_mc " + bar + "3/icon_mc");
			Sent("ChangeTalentSetItemActionBarIndex", "\"heroId\":11,\"actionBarIndex\":1,\"position\":0,\"talentId\":21");
			Seconds(1f);
			// Dropping the bar icon at 1900,540, away from the bar, sends index -2 for the same
			// position and talent.
			Program.Run("drag " + bar + "3/icon_mc 1900,540");
			Sent("ChangeTalentSetItemActionBarIndex", "\"heroId\":11,\"actionBarIndex\":-2,\"position\":0,\"talentId\":21");
			UnityEngine.Input.TapKey(UnityEngine.KeyCode.Escape);
			Seconds(1f);

			Assert.False(FlashDisplay.Find("main/heroManage_mc").Visible);
			Assert.DoesNotContain("Exception", Log.ToString());
		}

		[Fact]
		public void TheStartGameWindowListsTheHeroesByRankAndCanStart()
		{
			StartOnline(0);
			ClickControl("main/matchMaking_mc/grouping_pnl/start_btn");
			const string table = "main/startGame_mc/scrollableContainer/";

			Assert.Equal("Veterans", Text(table + "listContainer#2/text"));
			Assert.Equal("3", Text(table + "listContainer#2/heroIcon_mc#2/startGameHeroListLevelPlate_mc/level_txt"));
			Assert.Equal("Recruits", Text(table + "listContainer#3/text"));
			Assert.True(FlashDisplay.Find(table + "listContainer#3/heroIcon_mc#2").Visible);
			Assert.True(((Flash.Controls.Button)FlashDisplay.Find("main/startGame_mc/play_btn")).Enabled);
		}

		[Fact]
		public void TheTalentsTabShowsTheForceTakesALibraryTalentIntoTheSetAndItsFiltersNarrowTheLibrary()
		{
			OpenKnightTalents();
			const string library = "main/heroManage_mc/talents_pnl/library/libraryControl_mc/";
			// shown is read again after each filter click, so later assertions rely on the
			// container updating this same list. all is counted first, giving the three library
			// talents.
			var shown = ((FlashView.Controls.Library.LibraryItemContainer<FlashView.Controls.Library.LibraryItem>)FlashDisplay.Find(library + "inventoryButtonsContainer")).Talents;
			int all = shown.Count;

			// Library item #2 is the first library talent, Id 31, and set icon #3 is position 1.
			Player.Program.Run("drag " + library + "inventoryButtonsContainer/libraryItem#2/icon_mc main/heroManage_mc/talents_pnl/talentManageSetIcon_mc#3/icon_mc");
			Sent("MoveItemFromUserInventoryToTalentSet", "{\"heroId\":11,\"talentId\":31,\"position\":1,\"swapTalentId\":0,\"useLamp\":false}");
			// The green filter leaves only talent 33. The second click clears it, so row 13 alone
			// then leaves only talent 31.
			ClickControl(library + "green_tb");

			Assert.Equal("Force 120", Text("main/heroManage_mc/talents_pnl/might"));
			Assert.Equal(3, all);
			Assert.Equal(new[] { LibraryTalent(2) }, shown.ToArray());
			ClickControl(library + "green_tb");
			ClickControl(library + "combobox/chatCombo_btn");
			ClickControl(library + "combobox/rowContainer/row_btn#13");
			Assert.Equal(new[] { LibraryTalent(0) }, shown.ToArray());
		}

		[Fact]
		public void TheLibrarysUsefulnessFiltersListTheTalentsTheStaticDataMarks()
		{
			OpenKnightTalents();
			const string library = "main/heroManage_mc/talents_pnl/library/libraryControl_mc/";
			var shown = ((FlashView.Controls.Library.LibraryItemContainer<FlashView.Controls.Library.LibraryItem>)FlashDisplay.Find(library + "inventoryButtonsContainer")).Talents;

			ClickControl(library + "combobox/chatCombo_btn");
			ClickControl(library + "combobox/rowContainer/row_btn#14");
			// Names are joined in the library's order, so the expected strings depend on it.
			string efficient = string.Join(", ", shown.Select(t => t.Name));
			ClickControl(library + "combobox/chatCombo_btn");
			ClickControl(library + "combobox/rowContainer/row_btn#12");

			Assert.Equal("Quick Step, Sharp Eye", efficient);
			Assert.Equal("Stone Skin", string.Join(", ", shown.Select(t => t.Name)));
		}

		[Fact]
		public void ATalentDroppedOnUpgradeShowsTheBarStarsAndPriceOfItsTablesAndMerges()
		{
			OpenKnightTalents();
			DragSetTalentTo("talentUpgrade_btn");
			// Fill adds all three library talents, 31, 32 and 33, as the MergeTalents request
			// confirms.
			ClickControl("main/talentUpgrade_mc/fill_btn");

			Assert.Equal("4 (+9) / 5", Text("main/talentUpgrade_mc/bar/txt"));
			Assert.Equal("+2", Text("main/talentUpgrade_mc/plusStars/count"));
			Assert.Equal("150", Text("main/talentUpgrade_mc/buy_btn/cost_txt"));
			Assert.DoesNotContain("Cant remove unexisting talent", Log.ToString());
			ClickControl("main/talentUpgrade_mc/buy_btn");
			Sent("MergeTalents", "\"talentId\":22,\"sourceIds\":[31,32,33]");
		}

		[Fact]
		public void ASetTalentBoundToTheHeroIsUnboundWithTheLampAndSoldInTheBin()
		{
			OpenKnightTalents();
			DragSetTalentTo("unsoulbound_tb");
			// The player's golden lamp offers to unbind it with the lamp.
			Assert.Equal("Iron Will is bound to Knight. Unbind the talent?", Text("main/threeButtons_mc/dialog_txt"));
			// yes2_btn takes the lamp option, so the request carries useLamp true, and the bin
			// then deletes talent 22.
			ClickControl("main/threeButtons_mc/yes2_btn");
			DragSetTalentTo("recycle_tb");

			Sent("ClearItemSoulbound", "\"talentId\":22,\"useLamp\":true");
			Sent("RemoveTalents", "\"talentIds\":[22]");
		}

		[Fact]
		public void ASetTalentDraggedToTheLibraryGoesBackToTheInventory()
		{
			OpenKnightTalents();
			DragSetTalentTo("library/libraryControl_mc/inventoryButtonsContainer/libraryItem#2/icon_mc");

			Sent("MoveItemFromTalentSetToUserInventory", "{\"heroId\":11,\"talentId\":22,\"position\":14}");
		}

		[Fact]
		public void TheBinModeShowsItsCursorAndTheArrowWhenItIsLeft()
		{
			OpenKnightTalents();

			ClickControl("main/heroManage_mc/talents_pnl/recycle_tb");
			UnityEngine.Texture2D inMode = UnityEngine.Cursor.Shown;
			ClickControl("main/heroManage_mc/talents_pnl/recycle_tb");

			Assert.Equal("RAKE", inMode.name);
			Assert.Null(UnityEngine.Cursor.Shown);
		}

		/// <summary>Drags the knight's level-3 set talent (Iron Will) onto a control of the talents tab.</summary>
		private static void DragSetTalentTo(string button)
		{
			// Set icon #16 is position 14, holding talent 22.
			Program.Run("drag main/heroManage_mc/talents_pnl/talentManageSetIcon_mc#16/icon_mc main/heroManage_mc/talents_pnl/" + button);
		}

		private static DisplayObject Talents
		{
			// Looked up on every use, so events go to the panel shown at that moment.
			get { return FlashDisplay.Find("main/heroManage_mc/talents_pnl"); }
		}

		private static LibraryViewModel Library
		{
			get { return ((GameScreen)FlashDisplay.Find("main")).ViewModels.Library; }
		}

		/// <summary>The library talent in the order of the player's file (Ids 31, 32, 33).</summary>
		private static Talent LibraryTalent(int index)
		{
			// ElementAt enumerates the library on each call, so the talent returned follows the
			// library's contents at that moment.
			return Library.ElementAt(index);
		}

		private void OpenKnightTalents()
		{
			// Starts with player file 0, opens the knight's window and switches to tab2_mc, the
			// talents tab.
			StartOnline(0);
			ClickControl(Heroes + "heroItem_mc#2/heroPanelInfo_btn");
			ClickControl("main/heroManage_mc/tab2_mc");
		}
	}
}
