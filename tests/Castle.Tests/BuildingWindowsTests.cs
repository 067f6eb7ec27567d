/*
 * Exercises each building's window as a player would use it. Every test starts the program online
 * with StartOnline(0), opens a building through the shared ClickBuilding helper, then reads
 * display text by path and clicks controls. Outgoing server calls are checked by giving Sent the
 * request name and the JSON body expected, so the field order and values in those strings must
 * match what the client writes. Several tests also require that the log holds no "Exception",
 * which catches failures that only reach the log. The captions and numbers expected come from the
 * starting player data, not from the tests.
 */
using System.Linq;
using Flash;
using Player;
using UnityEngine;
using Xunit;

namespace Castle.Tests
{
	/// <summary>Each building's window and overtip, from a click on the building in the started program.</summary>
	public class BuildingWindowsTests : EngineTest
	{
		/// <summary>
		/// Delegates to the other test class, so both classes open buildings by the same
		/// hover-and-click sequence.
		/// </summary>
		private static void ClickBuilding(string caption)
		{
			BuildingsFriendsGuildTests.ClickBuilding(caption);
		}

		[Fact]
		public void TheProductionWindowShowsTheCyclesAndStartsAChosenOrCustomCycle()
		{
			StartOnline(0);
			ClickBuilding("Sawmill");
			// Both paths end in a slash so child names can be appended. The first one is the
			// Sawmill's "Short shift" item and the second is its custom-amount item.
			const string first = "main/production_mc/bathItem_mc#5/", custom = "main/production_mc/bathItem_mc#2/";

			Assert.Equal("Short shift", Text(first + "title"));
			Assert.Equal("00:05", Text(first + "clock_txt"));
			Assert.Equal("+25", Text(first + "res_txt"));
			Assert.Equal("Long shift", Text("main/production_mc/bathItem_mc#3/title"));
			ClickControl(first + "startFinishBlock_mc/start_btn");
			// The chosen cycle goes out as cycle 0 with customValue 0, because a fixed cycle
			// carries no amount.
			Sent("StartProduction", "{\"constructionId\":1,\"cycle\":0,\"customValue\":0}");

			// Ten units at 10 silver, 10% off: 90; one more gives 99.
			Assert.Equal("90", Text(custom + "cash/value_txt"));
			ClickControl(custom + "plusMinus_mc/plus_btn");
			Assert.Equal("99", Text(custom + "cash/value_txt"));
			ClickControl(custom + "startFinishBlock_mc/start_btn");
			// The custom item goes out as cycle 3, and customValue 11 is the default ten units
			// plus the single plus click.
			Sent("StartProduction", "{\"constructionId\":1,\"cycle\":3,\"customValue\":11}");
			Assert.DoesNotContain("Exception", Log.ToString());
		}

		[Fact]
		public void ACustomCycleTheLordCannotPayForCannotBeStarted()
		{
			StartOnline(0);
			ClickBuilding("Sawmill");
			const string custom = "main/production_mc/bathItem_mc#2/";
			// Focusing the counter's text field sends the typed digits there rather than to the
			// game.
			FlashDisplay.Focus((TextField)FlashDisplay.Find(custom + "plusMinus_mc/res_txt"));
			Input.Type("999");
			// Clicking the title takes focus away from the field before the price is read, so the
			// typed amount is taken in. Traced: 999 units × 10 silver, less 10%, gives 8991.
			ClickControl(custom + "title");

			Assert.Equal("8991", Text(custom + "cash/value_txt"));
			Assert.False(((Flash.Controls.Button)FlashDisplay.Find(custom + "startFinishBlock_mc/start_btn")).Enabled);
		}

		[Fact]
		public void AFriendOfTheLordsSideRightClickedWhileTheProductionWindowIsOpenIsPlacedThereAndOneOfTheOtherSideIsRefused()
		{
			StartOnline(0);
			ClickBuilding("Sawmill");
			// Opening the friends tab leaves the production window open. That is the state in
			// which a right-click on a friend places him in the building.
			ClickControl("main/containers_mc/heroPanelTabFriends_sel/bookmark_mc");

			Program.Run("rclick main/containers_mc/friends_mc/friendsInviteLeft#2");
			// Row #2 goes out as friendUid 2001 for construction 1, the Sawmill. Row #3 below gets
			// the wrong-side message from the localized resources instead of a request.
			Sent("PlaceFriendToBuilding", "{\"constructionId\":1,\"friendUid\":2001}");
			Program.Run("rclick main/containers_mc/friends_mc/friendsInviteLeft#3");
			Assert.Equal(UILocalization.TextResources.ProductionBuildingWrongFriendFraction, Text("main/dialog_mc/dialog_txt"));
		}

		[Fact]
		public void TheTavernShowsItsQuestAndRewardAndStartsIt()
		{
			StartOnline(0);
			ClickBuilding("Tavern");

			Assert.Equal("Rats have taken the old mill. Send wise heroes.", Text("main/tavern_mc/desc_txt"));
			Assert.Equal("10/20", Text("main/tavern_mc/condition_val"));
			Assert.Equal("200", Text("main/tavern_mc/rewardItem/count_txt"));
			Assert.Equal("30", Text("main/tavern_mc/rewardItem2/count_txt"));
			Assert.Equal("50", Text("main/tavern_mc/priceControl/silver_txt"));
			ClickControl("main/tavern_mc/startfinish/start_btn");
			// The tavern quest is started by the same StartProduction request as a production
			// cycle, here for construction 2 with cycle 0.
			Sent("StartProduction", "{\"constructionId\":2,\"cycle\":0,\"customValue\":0}");
			Assert.DoesNotContain("Exception", Log.ToString());
		}

		[Fact]
		public void TheBathShowsFourCyclesWithTheirPricesAndAsksForHeroes()
		{
			StartOnline(0);
			ClickBuilding("Bath");

			string[] titles = { "Royal spa", "Steam room", "Warm bath", "Quick rinse" };
			string[] prices = { "100", "60", "30", "10" };
			// The four items sit at #2 to #5 in order. For example, i = 0 checks bathItem_mc#2 for
			// "Royal spa" at "100", and i = 3 checks #5 for "Quick rinse" at "10".
			for (int i = 0; i < 4; i++)
			{
				Assert.Equal(titles[i], Text("main/bath_mc/bathItem_mc#" + (i + 2) + "/title"));
				Assert.Equal(prices[i], Text("main/bath_mc/bathItem_mc#" + (i + 2) + "/cash/value_txt"));
			}
			Assert.Equal("Put heroes in the slots.", Text("main/bath_mc/list_mc/status"));
			Assert.DoesNotContain("Exception", Log.ToString());
		}

		[Fact]
		public void AHeroDraggedIntoTheBathIsTakenOutByADragOutside()
		{
			StartOnline(0);
			ClickBuilding("Bath");
			// The hero panel must be open, or there is no hero icon to drag from.
			ClickControl("main/mainWidget_mc/hero_tb");

			Program.Run("drag main/containers_mc/heroPanelContainer_mc/heroItem_mc#2/heroPanelHeroIcon_icn main/bath_mc/list_mc/hero_mc#2");
			Sent("PlaceHeroToBuilding", "{\"heroId\":11,\"constructionId\":7}");
			// A second passes so the placed hero shows up in the slot before it is dragged back
			// out.
			Seconds(1f);
			// The drop point 1900,540 lies outside the bath's list, and dropping there sends the
			// removal for the same hero and construction.
			Program.Run("drag main/bath_mc/list_mc/hero_mc#2/icon 1900,540");
			Sent("RemoveHeroFromBuilding", "{\"heroId\":11,\"constructionId\":7}");
		}

		[Fact]
		public void TheTransmutationIsFilledWithTheLordsCrystalsStartedAndHurriedByAFreeSkip()
		{
			StartOnline(0);
			ClickBuilding("Transmutation Circle");

			Assert.Equal("Free skips: 2", Text("main/transmutation_mc/skips/txt"));
			// The first click on start only fills the slots from the lord's crystals. The label
			// still reads "Start", and the request is sent only on the second click.
			ClickControl("main/transmutation_mc/startFinishBlock_mc/start_btn");
			// Four slots of the twelve crystals, 25 silver each.
			Assert.Equal("Start", Text("main/transmutation_mc/startFinishBlock_mc/start_btn/label_txt"));
			Assert.Equal("100", Text("main/transmutation_mc/price_mc/silver_txt"));
			ClickControl("main/transmutation_mc/startFinishBlock_mc/start_btn");
			// customValue 4 is the number of filled slots, matching the 100-silver price checked
			// above.
			Sent("StartProduction", "{\"constructionId\":8,\"cycle\":0,\"customValue\":4}");

			// The stand-in's answer starts it: a free skip hurries it.
			WaitFor(() => FlashDisplay.Find("main/transmutation_mc/free").Visible);
			ClickControl("main/transmutation_mc/startFinishBlock_mc/finish_btn");
			Sent("BuyCycle", "{\"constructionId\":8}");
			// The hurry is sent as BuyCycle without a confirmation dialog being raised.
			Assert.False(FlashDisplay.Find("main/dialog_mc").Visible);
		}

		[Fact]
		public void TheTransmutationsCrystalCounterGoesUpAndDownOneAtAClick()
		{
			StartOnline(0);
			ClickBuilding("Transmutation Circle");
			const string counter = "main/transmutation_mc/priceControl/";
			string shown = "";

			for (int i = 0; i < 3; i++)
			{
				ClickControl(counter + "plus_btn");
				// The counter is read after each plus click and appended. From the initial count,
				// three clicks yield "1", "2" and "3", so the concatenation is "123", and one
				// minus click brings it back to "2".
				shown += Text(counter + "res_txt");
			}
			ClickControl(counter + "minus_btn");

			Assert.Equal("123", shown);
			Assert.Equal("2", Text(counter + "res_txt"));
		}

		[Fact]
		public void TheDwellingAndThePineTreeShowTheirYieldAndTimeLeft()
		{
			StartOnline(0);
			ClickBuilding("House");
			Assert.Equal("+40", Text("main/dwelling_mc/bonus_txt"));
			Assert.Equal("00:43", Text("main/dwelling_mc/timeLeft_txt"));
			// Escape closes the dwelling window, and the second that follows lets it go before the
			// next building is clicked.
			Input.TapKey(KeyCode.Escape);
			Seconds(1f);

			ClickBuilding("Pine Tree");
			Assert.Equal("+3", Text("main/pineTree_mc/bonus_txt"));
			Assert.Equal("02:53", Text("main/pineTree_mc/timeLeft_txt"));
		}

		[Fact]
		public void TheStorageBuildingsShowTheirLimits()
		{
			StartOnline(0);
			ClickBuilding("Warehouse");
			// Compares the res1 to res3 texts in order against the three limits, so a swapped
			// order fails as well as a wrong value.
			Assert.Equal(new[] { "300", "400", "500" }, new[] { 1, 2, 3 }.Select(i => Text("main/warehouse_mc/res" + i + "/value_txt")));
			Input.TapKey(KeyCode.Escape);
			Seconds(1f);

			ClickBuilding("Library");
			// The library window shows its single limit in one field rather than per resource.
			Assert.Equal("20", Text("main/library_mc/value_txt"));
		}

		[Fact]
		public void TheFirstBuyBuildingShowsItsIncrementsAndProductionBonus()
		{
			StartOnline(0);
			ClickBuilding("Dragon Nest");

			Assert.Equal("+10", Text("main/firstBuy_mc/lib_value_txt"));
			Assert.Equal("+100", Text("main/firstBuy_mc/item1/value_txt"));
			Assert.Equal("+30", Text("main/firstBuy_mc/txt"));
		}

		[Fact]
		public void TheHeroesBuffBuildingShowsItsStatsAndSale()
		{
			StartOnline(0);
			ClickBuilding("Training Hall");

			Assert.Equal("Bonus for Warrior heroes:", Text("main/heroesBuff_mc/allStatsHeroDesc_txt"));
			Assert.Equal("+5", Text("main/heroesBuff_mc/stat1Val_txt"));
			Assert.Equal("+3", Text("main/heroesBuff_mc/stat2Val_txt"));
			Assert.Equal("-10%", Text("main/heroesBuff_mc/costVal_txt"));
		}

		[Fact]
		public void TheGuildBuildingOpensTheGuildWindow()
		{
			StartOnline(0);
			ClickBuilding("Guild Hall");

			Assert.True(FlashDisplay.Find("main/guild_mc").Visible, Log.ToString());
			Assert.DoesNotContain("Exception", Log.ToString());
		}

		[Fact]
		public void TheResourceBarShowsThePopulationAgainstTheDwellingsLimitAndTheCrystals()
		{
			StartOnline(0);

			// The population is shown against the dwellings' limit as "current/limit", here 4 of
			// 10. The 12 crystals are the same ones the transmutation test fills its slots from.
			Assert.Equal("4/10", Text("main/resources_mc/mask/value_txt"));
			Assert.Equal("12", Text("main/resources_mc/crystal/value_txt"));
		}

		[Fact]
		public void AFreeSkipsButtonOpensItsBuilding()
		{
			StartOnline(0);
			// No building is clicked first: the button on the errors strip opens the pine tree's
			// window by itself.
			ClickControl("main/errors_mc/crystall/anim_btn");

			Assert.True(FlashDisplay.Find("main/pineTree_mc").Visible);
		}

		[Fact]
		public void HoveringAProductionBuildingShowsTheRewardOfItsFirstCycle()
		{
			StartOnline(0);
			// Only hovering is simulated here: the pointer sits at the screen centre and the
			// Sawmill's scene object (Id 1) is made the pointed object, with no mouse press.
			Input.mousePosition = new Vector3(Screen.width / 2, Screen.height / 2, 0);
			EngineLoop.PointedObject = Lobby.Tools.Accessor.UIControllersHolder.BuildedConstructionsUIController.GetController(
				Lobby.Tools.Accessor.ComponentsAccessor.ModelData.Buildings.First(c => c.Id == 1)).UIControl.gameObject;
			// Five frames give the overtip time to appear. Its value must equal the "+25" shown
			// for the Sawmill's first cycle in the production window.
			Frames(5);

			Assert.Contains(FlashDisplay.Lines(), l => l.StartsWith("main/overtips_mc/") && l.EndsWith("/value_txt TextField \"+25\""));
			Assert.DoesNotContain("Exception", Log.ToString());
		}
	}
}
