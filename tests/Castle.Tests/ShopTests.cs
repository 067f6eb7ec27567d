/*
 * Drives the promotions window and the purchases behind it from an online start. Each test opens
 * the window from one entry point: the sales button, the gold counter, the account menu or the
 * lamp. It then waits with WaitFor until Requested finds the request the purchase sends, because
 * requests and server answers arrive over later frames. Window is the prefix of the window's
 * paths, and ClickOffer picks an entry of its navigation list by caption. Screen dumps the display
 * list for failure messages. Some tests first change the model through LordInfo or
 * MarketingEventsInfo updates, to put the shop into the state an offer needs.
 */
using System.Linq;
using Flash;
using Player;
using Xunit;

namespace Castle.Tests
{
	/// <summary>The promotions window and the purchases of the shop, from the online start on the stand-in's player.</summary>
	public class ShopTests : EngineTest
	{
		private const string Window = "main/marketingEvent_mc/";

		[Fact]
		public void TheSalesButtonListsTheOffersAndMarksTheShownOneViewed()
		{
			StartOnline(0);
			// The sales counter starts at 2 and drops to 1 once the first offer has been shown.
			Assert.Equal("2", Text("main/errors_mc/salesContainer/counter/level_txt"));

			ClickControl("main/errors_mc/salesContainer/sales_btn");

			Assert.True(FlashDisplay.Find("main/marketingEvent_mc").Visible, Screen());
			Assert.Equal("First purchase", Text(Window + "title"));
			Assert.Contains(FlashDisplay.Lines(), l => l.EndsWith("label_txt TextField \"Premium\""));
			Assert.Contains(FlashDisplay.Lines(), l => l.EndsWith("label_txt TextField \"Tournament\""));
			// Opening the window shows the first offer, and showing it marks first_buy as viewed.
			Sent("MarkEventViewed", "{\"persistentId\":\"first_buy\"}");
			// The server's answer lists it as viewed.
			WaitFor(() => Text("main/errors_mc/salesContainer/counter/level_txt") == "1");
		}

		[Fact]
		public void ForAPlayerFromSteamTheGoldTopUpOffersSteamPacksAndOneEndsInTheShownRefusal()
		{
			// The player file's social network id is switched to steam, which turns the gold
			// top-up into Steam packs.
			StartOnline(0, PlayerFile.Replace("\"OriginalSnId\": \"local\"", "\"OriginalSnId\": \"steam\""));
			ClickControl("main/resources_mc/gold");
			Assert.Equal("Gold through Steam", Text(Window + "title"));
			// buySteam_btn#2 asks for itemId 1, and the purchase ends in a dialog that reports it
			// as not paid.
			ClickControl(Window + "buySteam_btn#2");

			WaitFor(() => Requested("BuySteamItem", "{\"itemId\":1}"));
			WaitFor(() => FlashDisplay.Find("main/dialog_mc").Visible);
			Assert.Contains("not paid", Text("main/dialog_mc/dialog_txt"));
		}

		[Fact]
		public void AGarrezaPackEndsInTheShownLackOfAccountPoints()
		{
			StartOnline(0);
			// An active Garreza billing status makes the gold counter open the Garreza packs
			// instead.
			Lobby.Tools.Accessor.ComponentsAccessor.ModelData.LordInfo.Update(CastleTypes.Utils.JSONParser.Read("{\"GarrezaBillingStatus\": \"Active\"}"));
			ClickControl("main/resources_mc/gold");
			Assert.Equal("Gold through Garreza", Text(Window + "title"));

			// The same buySteam_btn controls serve the Garreza packs; '#3' asks for itemId 2.
			ClickControl(Window + "buySteam_btn#3");

			WaitFor(() => Requested("BuyGarrezaItem", "{\"itemId\":2}"));
			WaitFor(() => FlashDisplay.Find("main/dialog_mc").Visible);
			// The dialog's text must equal the localised not-enough-points message exactly.
			Assert.Equal(UILocalization.TextResources.NotEnoughGarrezaPoints, Text("main/dialog_mc/dialog_txt"));
		}

		[Fact]
		public void TheAccountMenuOffersThePremiumPeriodsAndBuysOne()
		{
			StartOnline(0);

			ClickControl("main/mainWidget_mc/esc_btn");
			ClickControl("main/escMenu_mc/escMenuAccount_btn");
			ClickControl("main/account_mc/accountPremium_btn");
			Assert.Equal("Premium account", Text(Window + "title"));
			ClickControl(Window + "buy2");
			// The model asks for a Yes/No before gold is spent.
			Assert.False(Requested("BuyPremiumAccount", "{\"type\":1}"));
			ClickControl("main/dialog_mc/yes_btn");

			WaitFor(() => Requested("BuyPremiumAccount", "{\"type\":1}"));
		}

		[Fact]
		public void TheHeroOfferOffersTheMageAboveTheLordsLevelAndHiresHim()
		{
			StartOnline(0);
			ClickControl("main/errors_mc/salesContainer/sales_btn");
			ClickOffer("Heroes sale");

			ClickControl(Window + "buy2");
			// The buy leads to the hero panel, where heroItem_mc#4 is the mage, and its buy needs
			// a Yes.
			ClickControl("main/containers_mc/heroPanelContainer_mc/heroItem_mc#4/heroPanelBuy_btn");
			ClickControl("main/dialog_mc/yes_btn");

			// Hero ids in the request are the CRC32 of the persistent id, as HashCalculator
			// computes it.
			WaitFor(() => Requested("BuyHero", "{\"persistentId\":" + CastleTypes.Utils.HashCalculator.CalculateCRC32("mage") + "}"));
		}

		[Fact]
		public void TheFirstBuyOfferHighlightsTheFirstBuyPlanOnceTheTerritoryIsOpenedAndItIsPlacedAsAPlan()
		{
			StartOnline(0);
			// With LevelOfExpansion 0 the same buy ends in a dialog, which OK closes, instead of
			// placing the plan.
			Lobby.Tools.Accessor.ComponentsAccessor.ModelData.LordInfo.Update(CastleTypes.Utils.JSONParser.Read("{\"LevelOfExpansion\": 0}"));
			ClickControl("main/errors_mc/salesContainer/sales_btn");
			ClickOffer("First purchase");
			ClickControl(Window + "buy2");
			Assert.True(FlashDisplay.Find("main/dialog_mc").Visible, Screen());
			ClickControl("main/dialog_mc/ok_btn");

			// Once the expansion level is 1, the same offer and button lead to the Bath plan among
			// the containers.
			Lobby.Tools.Accessor.ComponentsAccessor.ModelData.LordInfo.Update(CastleTypes.Utils.JSONParser.Read("{\"LevelOfExpansion\": 1}"));
			ClickControl("main/errors_mc/salesContainer/sales_btn");
			ClickOffer("First purchase");
			ClickControl(Window + "buy2");
			Player.Program.Run("key Escape");
			// The plan's item is found by its caption rather than by an index, and Single fails
			// unless exactly one Bath line is shown.
			string plan = FlashDisplay.Lines().Single(l => l.StartsWith("main/containers_mc/") && l.EndsWith("/constructText_txt TextField \"Bath\""));
			Player.Program.Run("click " + plan.Substring(0, plan.IndexOf("/constructText_txt")) + "/constructBuild_btn");
			// A click at 960,540 places the plan, which the request reports as x 10, y 10, pitch
			// 0.
			Player.Program.Run("move 960,540");
			Player.Program.Run("click");

			WaitFor(() => Requested("BuildingPlace", "{\"persistentId\":-247196645,\"x\":10,\"y\":10,\"pitch\":0}"));
		}

		[Fact]
		public void TournamentTicketsAreBoughtForSilverOrForGold()
		{
			StartOnline(0);
			ClickControl("main/errors_mc/salesContainer/sales_btn");
			ClickOffer("Tournament");

			// buyB is clicked before buyA, and the requests for type 2 and then type 1 are awaited
			// in that order.
			ClickControl(Window + "buyB");
			ClickControl(Window + "buyA");

			WaitFor(() => Requested("BuyTournamentTicket", "{\"type\":2}"));
			WaitFor(() => Requested("BuyTournamentTicket", "{\"type\":1}"));
		}

		[Fact]
		public void TheGoldenLampCountsDownAndItsOfferTopsUpGoldOnThePayPage()
		{
			StartOnline(0);
			long now = System.DateTimeOffset.UtcNow.ToUnixTimeSeconds();
			// The lamp ends 2 h 1 min 30 s from now, and the counter shows "02:01", hours and
			// minutes with the seconds dropped.
			Lobby.Tools.Accessor.ComponentsAccessor.ModelData.MarketingEventsInfo.Update(CastleTypes.Utils.JSONParser.Read("{\"LampEndTime\": " + (now + 2 * 3600 + 90) + "}"));
			Frames(2);

			Assert.Equal("02:01", Text("main/errors_mc/theLamp/value_txt"));
			ClickControl("main/errors_mc/theLamp/anim_btn");
			Assert.Equal("Golden lamp", Text(Window + "title"));
			ClickControl(Window + "buy_btn");

			// Buying from the lamp's offer opens the pay page rather than sending a game request.
			Assert.Contains("OpenURL http://127.0.0.1/pay", Log.ToString());
			// The lamp goes out when the model's clock passes its end time.
			Lobby.Tools.Accessor.ComponentsAccessor.ModelData.MarketingEventsInfo.Update(CastleTypes.Utils.JSONParser.Read("{\"LampEndTime\": " + (Lobby.Tools.Accessor.ComponentsAccessor.ModelData.ServerTime + 2) + "}"));
			// The end is ServerTime + 2: after 1 s the lamp still shows, and after 2 s more it is
			// gone.
			Seconds(1f);
			Assert.True(FlashDisplay.Find("main/errors_mc/theLamp").Visible);
			Seconds(2f);
			Assert.False(FlashDisplay.Find("main/errors_mc/theLamp").Visible);
		}

		/// <summary>Selects the entry of the promotions list with that caption.</summary>
		private static void ClickOffer(string slogan)
		{
			// The search is for a label under actionNavigateContainer, and the click goes to the
			// entry's own path, the line cut before /label_txt; First throws if no entry has that
			// caption.
			string line = FlashDisplay.Lines().First(l => l.Contains("actionNavigateContainer/") && l.EndsWith("label_txt TextField \"" + slogan + "\""));
			ClickControl(line.Substring(0, line.IndexOf("/label_txt")));
		}

		private static string Screen()
		{
			// One line per display object, as FlashDisplay.Lines reports them.
			return string.Join("\n", FlashDisplay.Lines());
		}
	}
}
