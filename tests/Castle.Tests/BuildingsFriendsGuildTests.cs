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
		private const string Plans = "main/containers_mc/heroPanelConstuct_mc/";

		[Fact]
		public void BuildPanelListsThePlansWithPricesAndFirstOffersOnlyTheTerritoryExpansion()
		{
			StartAsNewPlayer("adornSimbol_btn");
			ClickControl("main/mainWidget_mc/build_tb");

			string[] lines = FlashDisplay.Lines().Where(l => l.StartsWith(Plans)).ToArray();
			Assert.Contains(Plans + "constructItem_mc#2/constructText_txt TextField \"Sawmill\"", lines);
			Assert.Contains(Plans + "constructItem_mc#2/constructSilverCost_mc/leftCost/cost_txt TextField \"100\"", lines);
			Assert.Contains(Plans + "constructItem_mc#2/constructBuild_btn TextButton disabled", lines);
			string expansion = lines.Single(l => l.EndsWith("constructText_txt TextField \"Outer bailey\""));
			string item = expansion.Substring(0, expansion.IndexOf("/constructText_txt"));
			Assert.Contains(item + "/constructBuild_btn TextButton", lines);
			ClickControl(item + "/constructBuild_btn");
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
			WaitFor(() => Log.ToString().Contains("Request UpgradeBuilding"));
		}

		[Fact]
		public void FriendsPanelTabsListFriendsFavouritesAndRequests()
		{
			StartOnline(0);
			ClickControl("main/mainWidget_mc/friends_tb");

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
			Frames(2);
			ClickControl("main/inviteFriend_mc/yes_btn");

			WaitFor(() => Log.ToString().Contains("Request AddFriend"));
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

			RightClick("main/containers_mc/friends_mc/friendsInviteList#2");
			ClickControl("main/containers_mc/friendContext/line_btn#4");
			WaitFor(() => Log.ToString().Contains("Request DeclineFriend"));
		}

		[Fact]
		public void APlayerIgnoredFromTheChatIsOnTheIgnoreTabUntilUnignoredAndTheServerHearsOfBoth()
		{
			StartOnline(0);
			FlashView.Screens.GameScreen screen = (FlashView.Screens.GameScreen)FlashDisplay.Find("main");
			screen.ForceDispatchEvent(new FlashView.Events.PlayersIvents.IgnorePlayerByIrcIdEvent(ChatClient.ChatClient.ToIrcId(2002), "Morgana"));
			ClickControl("main/mainWidget_mc/friends_tb");

			Assert.Equal(new[] { "Morgana" }, FriendsTab("Ignore"));
			WaitFor(() => Requested("AddIgnore", "\"uid\":2002,\"reason\":\"Morgana\""));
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
			RightClick("main/containers_mc/friends_mc/friendsInviteList#2");
			// The "..." row unfolds the menu's negative entries; the menu stays while the pointer is on it.
			QuickClick("main/containers_mc/friendContext/line_btn");
			QuickClick("main/containers_mc/friendContext/line_btn#5");
			Seconds(1f);

			Assert.Equal(new[] { "Percival" }, FriendsTab("Ignore"));
		}

		[Fact]
		public void TheGuildTabListsTheOtherMembersAndAnInvitationAcceptedAfterLeaveConfirmation()
		{
			StartOnline(0);
			ClickControl("main/mainWidget_mc/friends_tb");

			Assert.Equal(new[] { "Invitation to guild Dragon Riders", "Sir Galahad" }, FriendsTab("Guild"));
			ClickControl("main/containers_mc/friends_mc/friendsGuildInvite#2/invite_btn");
			// The lord is in a guild already: he is asked to leave it first.
			Assert.Equal("Are you sure you want to leave the guild Knights of the Square Table?", ((TextField)FlashDisplay.Find("main/dialog_mc/dialog_txt")).Text);
			ClickControl("main/dialog_mc/yes_btn");
			WaitFor(() => Log.ToString().Contains("Request AcceptGuild"));
		}

		/// <summary>Whether the client sent the request with these arguments.</summary>
		private bool Requested(string name, string arguments)
		{
			return Log.ToString().Split('\n').Any(l => l.StartsWith("CLI: Request " + name + ":") && l.Contains(arguments));
		}

		/// <summary>Opens a tab of the friends panel and gives the names it lists.</summary>
		private static string[] FriendsTab(string tab)
		{
			ClickControl("main/containers_mc/heroPanelTab" + tab + "_sel/bookmark_mc");
			return FlashDisplay.Lines()
				.Where(l => l.StartsWith("main/containers_mc/friends_mc/") && l.Contains("/name_txt TextField"))
				.Select(l => l.Substring(l.IndexOf('"')).Trim('"')).OrderBy(n => n).ToArray();
		}

		private static void QuickClick(string path)
		{
			Input.mousePosition = FlashDisplay.ScreenCentre(FlashDisplay.Find(path));
			Input.PressKey(KeyCode.Mouse0);
			Frames(1);
			Input.ReleaseKey(KeyCode.Mouse0);
			Frames(1);
		}

		private static void RightClick(string path)
		{
			Input.mousePosition = FlashDisplay.ScreenCentre(FlashDisplay.Find(path));
			Frames(1);
			Input.PressKey(KeyCode.Mouse1);
			Frames(1);
			Input.ReleaseKey(KeyCode.Mouse1);
			Seconds(1f);
		}

		/// <summary>Clicks the scene object of the building of that caption standing in the castle.</summary>
		internal static void ClickBuilding(string caption)
		{
			ModelData.Construction construction = Lobby.Tools.Accessor.ComponentsAccessor.ModelData.Buildings.First(c => Lobby.Tools.Utils.GetPlan(c).Caption == caption);
			Input.mousePosition = new Vector3(Screen.width / 2, Screen.height / 2, 0);
			EngineLoop.PointedObject = Lobby.Tools.Accessor.UIControllersHolder.BuildedConstructionsUIController.GetController(construction).UIControl.gameObject;
			Frames(1);
			Input.PressKey(KeyCode.Mouse0);
			Frames(1);
			Input.ReleaseKey(KeyCode.Mouse0);
			Frames(1);
			EngineLoop.PointedObject = null;
			Seconds(1f);
		}
	}
}
