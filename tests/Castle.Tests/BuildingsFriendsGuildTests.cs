/*
 * Drives buildings, the friends panel, chat menus and the guild through the program's own UI and
 * console, starting either as a new player or online with StartOnline(0). Tests click display
 * paths, type into focused fields and step frames, then check display lines or wait until an
 * outgoing request appears in the log. The private helpers share one pattern: an action is
 * followed by a few frames so the display updates before it is read. FlashDisplay.Lines() gives
 * one line per display object, in the form path, type, then quoted text. ClickMenu and FriendsTab
 * parse that format, and ClickBuilding is also used by BuildingWindowsTests.
 */
using System.Linq;
using Flash;
using Player;
using UnityEngine;
using Xunit;

namespace Castle.Tests
{
	/// <summary>Buildings, friends and the guild, from the program's start.</summary>
	public class BuildingsFriendsGuildTests : EngineTest
	{
		/// <summary>
		/// This prefix must match the display path exactly as it is spelled in the build panel.
		/// </summary>
		private const string Plans = "main/containers_mc/heroPanelConstuct_mc/";

		[Fact]
		public void BuildPanelListsThePlansWithPricesAndFirstOffersOnlyTheTerritoryExpansion()
		{
			StartAsNewPlayer("adornSimbol_btn");
			ClickControl("main/mainWidget_mc/build_tb");

			string[] lines = FlashDisplay.Lines().Where(l => l.StartsWith(Plans)).ToArray();
			Assert.Contains(Plans + "constructItem_mc#2/constructText_txt TextField \"Sawmill\"", lines);
			Assert.Contains(Plans + "constructItem_mc#2/constructSilverCost_mc/leftCost/cost_txt TextField \"100\"", lines);
			// A plan the new player cannot build yet lists its button with "disabled" appended,
			// whereas the expansion's button line checked below must lack it.
			Assert.Contains(Plans + "constructItem_mc#2/constructBuild_btn TextButton disabled", lines);
			// The expansion is found by caption because its item index is not fixed. Cutting at
			// "/constructText_txt" leaves the item's own path, for example
			// "…constructItem_mc#N/constructText_txt TextField …" becomes "…constructItem_mc#N".
			string expansion = lines.Single(l => l.EndsWith("constructText_txt TextField \"Outer bailey\""));
			string item = expansion.Substring(0, expansion.IndexOf("/constructText_txt"));
			Assert.Contains(item + "/constructBuild_btn TextButton", lines);
			ClickControl(item + "/constructBuild_btn");
			// The click must be logged as not sent rather than reach a server.
			Assert.Contains("Request not sent: Expansion", Log.ToString());
		}

		[Fact]
		public void ABuildingWindowShowsItsLevelAndUpgradeSendsTheUpgrade()
		{
			StartOnline(0);
			ClickBuilding("House");

			Assert.Equal("1", ((TextField)FlashDisplay.Find("main/dwelling_mc/bld_mc/level/level_txt")).Text);
			Assert.True(((Flash.Controls.Button)FlashDisplay.Find("main/dwelling_mc/bld_mc/upg_btn")).Enabled);
			ClickControl("main/dwelling_mc/bld_mc/upg_btn");
			// The request is logged asynchronously, so the test polls the log instead of checking
			// it at once.
			WaitFor(() => Log.ToString().Contains("Request UpgradeBuilding"));
		}

		[Fact]
		public void FriendsPanelTabsListFriendsFavouritesAndRequests()
		{
			StartOnline(0);
			ClickControl("main/mainWidget_mc/friends_tb");

			// FriendsTab sorts the names, so these arrays are alphabetical rather than in display
			// order.
			Assert.Equal(new[] { "Morgana", "Sir Galahad" }, FriendsTab("Friends"));
			Assert.Equal(new[] { "Sir Galahad" }, FriendsTab("Favorite"));
			Assert.Equal(new[] { "Percival" }, FriendsTab("Invites"));
		}

		[Fact]
		public void AFriendIsRequestedByNicknameFromTheSearchWindow()
		{
			StartOnline(0);
			ClickControl("main/mainWidget_mc/friends_tb");
			ClickControl("main/containers_mc/friendsInviteStack/invite_btn");
			FlashDisplay.Focus((TextField)FlashDisplay.Find("main/inviteFriend_mc/input"));
			Input.Type("Lancelot");
			// Two frames let the typed nickname land in the field before the yes button reads it.
			Frames(2);
			ClickControl("main/inviteFriend_mc/yes_btn");

			WaitFor(() => Log.ToString().Contains("Request AddFriend"));
			// Only the log after the first "Request AddFriend" is searched, so a "Lancelot" logged
			// earlier cannot satisfy the check.
			Assert.Contains("Lancelot", Log.ToString().Substring(Log.ToString().IndexOf("Request AddFriend")));
		}

		[Fact]
		public void AFriendRequestIsAcceptedByItsButtonAndDeclinedFromItsMenu()
		{
			StartOnline(0);
			ClickControl("main/mainWidget_mc/friends_tb");
			FriendsTab("Invites");
			ClickControl("main/containers_mc/friends_mc/friendsInviteList#2/invite_btn");
			WaitFor(() => Log.ToString().Contains("Request AcceptFriend"));

			// The same row #2 is right-clicked to open its context menu, in which line_btn#4
			// declines.
			Player.Program.Run("rclick main/containers_mc/friends_mc/friendsInviteList#2");
			ClickControl("main/containers_mc/friendContext/line_btn#4");
			WaitFor(() => Log.ToString().Contains("Request DeclineFriend"));
		}

		[Fact]
		public void APlayerIgnoredFromHisChatLineIsOnTheIgnoreTabUntilUnignoredAndTheServerHearsOfBoth()
		{
			StartOnline(0);
			ChatLineMenu("Morgana", 2002, "Ignore");
			ClickControl("main/mainWidget_mc/friends_tb");

			Assert.Equal(new[] { "Morgana" }, FriendsTab("Ignore"));
			WaitFor(() => Requested("AddIgnore", "\"uid\":2002,\"reason\":\"Morgana\""));
			// On the ignore tab, the row's button removes the ignore. The tab must then list
			// nobody, and the server must hear RemoveIgnore for the same uid 2002.
			ClickControl("main/containers_mc/friends_mc/friendsInviteRight#2/invite_btn");
			Assert.Empty(FriendsTab("Ignore"));
			WaitFor(() => Requested("RemoveIgnore", "\"uid\":2002"));
		}

		[Fact]
		public void AFriendRequestIgnoredFromItsMenuGoesToTheIgnoreTab()
		{
			StartOnline(0);
			ClickControl("main/mainWidget_mc/friends_tb");
			FriendsTab("Invites");
			Player.Program.Run("rclick main/containers_mc/friends_mc/friendsInviteList#2");
			// The "..." row unfolds the menu's negative entries; the menu stays while the pointer is on it.
			ClickControl("main/containers_mc/friendContext/line_btn");
			// line_btn#5 exists only after the "..." row has unfolded the menu, so the two clicks
			// must stay in this order.
			ClickControl("main/containers_mc/friendContext/line_btn#5");

			Assert.Equal(new[] { "Percival" }, FriendsTab("Ignore"));
		}

		[Fact]
		public void TheGuildTabListsTheOtherMembersAndAnInvitationAcceptedAfterLeaveConfirmation()
		{
			StartOnline(0);
			ClickControl("main/mainWidget_mc/friends_tb");

			// The guild tab lists an invitation alongside the members, and that invitation sorts
			// in among their names.
			Assert.Equal(new[] { "Gawain", "Invitation to guild Dragon Riders", "Sir Galahad" }, FriendsTab("Guild"));
			ClickControl("main/containers_mc/friends_mc/friendsGuildInvite#2/invite_btn");
			// The lord is in a guild already: he is asked to leave it first.
			Assert.Equal("Are you sure you want to leave the guild Knights of the Square Table?", ((TextField)FlashDisplay.Find("main/dialog_mc/dialog_txt")).Text);
			ClickControl("main/dialog_mc/yes_btn");
			WaitFor(() => Log.ToString().Contains("Request AcceptGuild"));
		}

		private const string Guild = "main/guild_mc/";

		[Fact]
		public void TheGuildWindowListsTheMembersAndItsMasterPromotesKicksAndWritesTheMessage()
		{
			StartOnline(0);
			ClickBuilding("Guild Hall");

			// Row #3 of the member list is Sir Galahad, whose uid 2001 is the one promoted below.
			// Kicking row #4 sends uid 2003.
			string member = Guild + "guildMain_pnl/guildMembers/guildLine#3";
			Assert.Equal("Sir Galahad", Text(member + "/name"));
			Assert.Equal("1390", Text(member + "/averageRating"));
			Assert.Equal("3/50", Text(Guild + "guildMain_pnl/gPlayersCount"));
			MemberOption(member, "Raise Rank");
			WaitFor(() => Requested("PromoteToOfficer", "\"uid\":2001"));
			// Kicking is a negative entry, under "...", and asks first.
			MemberOption(Guild + "guildMain_pnl/guildMembers/guildLine#4", "...");
			ClickMenu("Remove from Guild");
			ClickControl("main/dialog_mc/yes_btn");
			WaitFor(() => Requested("GuildKick", "\"uid\":2003"));

			// TypeInto clears the field first, so the message sent is exactly "Bring gold."
			// whatever the field held before.
			TypeInto(Guild + "guildMain_pnl/message_txt", "Bring gold.");
			ClickControl(Guild + "guildMain_pnl/guildAccept_btn");
			WaitFor(() => Requested("GuildMessage", "\"message\":\"Bring gold.\""));
		}

		[Fact]
		public void AGuildIsRenamedWithItsNamesAfterATooShortTagIsRefusedAndOneIsCreatedFromTheConsole()
		{
			StartOnline(0);
			ClickBuilding("Guild Hall");
			ClickControl(Guild + "bld_mc/options_btn");
			ClickMenu("Rename Guild");

			// A one-letter tag is refused locally with the short-name message, and ok must close
			// that dialog before the form can be used again.
			TypeInto("main/guildName_mc/inputAbbr", "R");
			ClickControl("main/guildName_mc/yes_btn");
			Assert.Equal(UILocalization.TextResources.GuildMBox_ShortNameLenghtError, Text("main/dialog_mc/dialog_txt"));
			ClickControl("main/dialog_mc/ok_btn");
			TypeInto("main/guildName_mc/inputName", "Round Table");
			TypeInto("main/guildName_mc/inputAbbr", "RT");
			ClickControl("main/guildName_mc/yes_btn");
			// The rename costs gold, which the lord confirms.
			ClickControl("main/dialog_mc/yes_btn");
			WaitFor(() => Requested("RenameGuild", "\"fullName\":\"Round Table\",\"shortName\":\"RT\""));

			// No screen creates a guild; the client's console does, with a one-word full name.
			Player.Program.Run("key BackQuote");
			Player.Program.Run("type CommandLine create_guild Camelot RT");
			Player.Program.Run("key Return");
			Player.Program.Run("key BackQuote");
			WaitFor(() => Requested("CreateGuild", "\"fullName\":\"Camelot\",\"shortName\":\"RT\""));
		}

		[Fact]
		public void TheUpgradeTabShowsTheLevelsAndGiftsAndTheMasterStartsTheGuildPremium()
		{
			// Each resource is raised to 5000 so that the investments of 1000 below can be
			// afforded. The Replace needs this exact text in PlayerFile; if the text differs, the
			// data is loaded unchanged.
			StartOnline(0, PlayerFile.Replace("\"Resource1\": 300, \"Resource2\": 250, \"Resource3\": 200", "\"Resource1\": 5000, \"Resource2\": 5000, \"Resource3\": 5000"));
			ClickBuilding("Guild Hall");
			Assert.Equal("1", Text(Guild + "guildMain_pnl/levelValue"));
			// An online member shows where he is, an offline one the time since he last left
			// (Gawain, 1765500000 in the player file).
			Assert.Equal(UILocalization.TextResources.TooltipFriendInCastle, Text(Guild + "guildMain_pnl/guildMembers/guildLine#3/status"));
			// Days are whole: integer division of the seconds since that time by 86400. For
			// example, 200000 seconds gives 2, so the status must start with "2 d ".
			Assert.StartsWith((System.DateTimeOffset.UtcNow.ToUnixTimeSeconds() - 1765500000) / 86400 + " d ", Text(Guild + "guildMain_pnl/guildMembers/guildLine#4/status"));
			ClickControl(Guild + "tab2");
			// One plus click on a counter invests 1000, so clicking counters 1 and 3 once each
			// sends 1000, 0 and 1000.
			ClickControl(Guild + "guildUpgrade_pnl/counter1/incrementBtns/plus_btn");
			ClickControl(Guild + "guildUpgrade_pnl/counter3/incrementBtns/plus_btn");
			ClickControl(Guild + "guildUpgrade_pnl/give_btn");
			WaitFor(() => Requested("GuildInvestResources", "\"Resource1\":1000,\"Resource2\":0,\"Resource3\":1000"));

			string[] lines = FlashDisplay.Lines().Where(l => l.StartsWith(Guild)).ToArray();
			Assert.Contains(lines, l => l.Contains("\"Brotherhood\""));
			Assert.Contains(lines, l => l.Contains("Sir Galahad") && l.Contains("150"));
			ClickControl(Guild + "bld_mc/options_btn");
			// The caption ends in a space because ClickMenu matches the menu text exactly.
			ClickMenu("Start Guild Premium ");
			ClickControl("main/dialog_mc/yes_btn");
			WaitFor(() => Requested("StartGuildPremium", ""));
		}

		[Fact]
		public void APlayerIsReportedFromHisChatLineWithTheFirstReasonAndTheReportsLeftShow()
		{
			StartOnline(0);
			ChatLineMenu("Morgana", 2002, "Report");

			Assert.Equal("5/5", Text("main/report_mc/count_txt"));
			TypeInto("main/report_mc/input_txt", "Spam in global");
			ClickControl("main/report_mc/report_btn");
			// The first reason goes out as category 0, addressed to Morgana's uid 2002 with the
			// typed text.
			WaitFor(() => Requested("CreateComplaint", "\"toauid\":2002,\"category\":0,\"text\":\"Spam in global\""));
			// Two frames let the report window close before its visibility is checked.
			Frames(2);
			Assert.False(FlashDisplay.Find("main/report_mc").Visible);
			// The system channel's line.
			Assert.Contains(": Your report about Morgana has been sent.", ChatLines(101));
		}

		/// <summary>
		/// A line of the player comes to the global channel; the chat is opened and the entry of
		/// the menu of his name (a negative one, under "...") clicked.
		/// </summary>
		private static void ChatLineMenu(string name, long auid, string entry)
		{
			((FlashView.Screens.GameScreen)FlashDisplay.Find("main")).AddChatMessage(0, ChatClient.ChatClient.ToIrcId(auid), name, "hello");
			// F1 opens the chat, and the two frames let the added line be drawn before it is
			// right-clicked.
			Input.TapKey(KeyCode.F1);
			Frames(2);
			Player.Program.Run("rclick main/containers_mc/chat_pnl/container/chatOutput#2/chatDummy2");
			ClickMenu("...");
			ClickMenu(entry);
		}

		private static void MemberOption(string member, string option)
		{
			// The pointer is put on the row's centre before its options button is clicked, as a
			// player's pointer would be.
			Input.mousePosition = FlashDisplay.ScreenCentre(FlashDisplay.Find(member));
			Frames(3);
			ClickControl(member + "/playerOptions_btn");
			ClickMenu(option);
		}

		/// <summary>Clicks the visible row of the context menu with that caption.</summary>
		private static void ClickMenu(string caption)
		{
			// Single throws unless exactly one row with that caption is present, so the caption
			// must be unique in the open menu. The row's click target is its path up to "/txt "
			// plus "/clickLine"; for example, "main/contextMenu_mc/R/txt TextField \"Ignore\""
			// leads to "main/contextMenu_mc/R/clickLine".
			string line = FlashDisplay.Lines().Single(l => l.StartsWith("main/contextMenu_mc/") && l.EndsWith("/txt TextField \"" + caption + "\""));
			ClickControl(line.Substring(0, line.IndexOf("/txt ")) + "/clickLine");
		}

		private static void TypeInto(string path, string text)
		{
			TextField field = (TextField)FlashDisplay.Find(path);
			FlashDisplay.Focus(field);
			// Clearing the field first makes the typed text replace any previous content rather
			// than add to it.
			field.Text = string.Empty;
			Input.Type(text);
			Frames(2);
		}

		/// <summary>Opens a tab of the friends panel and gives the names it lists.</summary>
		private static string[] FriendsTab(string tab)
		{
			// The names are taken from the first quote to the end of each name line, so
			// "…/name_txt TextField \"Morgana\"" gives "Morgana". They are sorted, and a tab with
			// no names gives an empty array.
			ClickControl("main/containers_mc/heroPanelTab" + tab + "_sel/bookmark_mc");
			return FlashDisplay.Lines()
				.Where(l => l.StartsWith("main/containers_mc/friends_mc/") && l.Contains("/name_txt TextField"))
				.Select(l => l.Substring(l.IndexOf('"')).Trim('"')).OrderBy(n => n).ToArray();
		}

		/// <summary>Clicks the scene object of the building of that caption standing in the castle.</summary>
		internal static void ClickBuilding(string caption)
		{
			// First throws if no building of the castle has a plan with that caption.
			ModelData.Construction construction = Lobby.Tools.Accessor.ComponentsAccessor.ModelData.Buildings.First(c => Lobby.Tools.Utils.GetPlan(c).Caption == caption);
			Input.mousePosition = new Vector3(Screen.width / 2, Screen.height / 2, 0);
			// The pointer sits at the screen centre while the building's scene object is made the
			// pointed object. Press and release then fall on separate frames so that they register
			// as a click.
			EngineLoop.PointedObject = Lobby.Tools.Accessor.UIControllersHolder.BuildedConstructionsUIController.GetController(construction).UIControl.gameObject;
			Frames(1);
			Input.PressKey(KeyCode.Mouse0);
			Frames(1);
			Input.ReleaseKey(KeyCode.Mouse0);
			Frames(1);
			// The pointed object is cleared so later frames stop hovering the building, and the
			// second that follows lets its window open.
			EngineLoop.PointedObject = null;
			Seconds(1f);
		}
	}
}
