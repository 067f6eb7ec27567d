using System.Linq;
using Flash;
using Player;
using Xunit;

namespace Castle.Tests
{
	/// <summary>Each building's window and overtip, from a click on the building in the started program.</summary>
	public class BuildingWindowsTests : EngineTest
	{
		private static void ClickBuilding(string caption)
		{
			BuildingsFriendsGuildTests.ClickBuilding(caption);
		}

		private static string Text(string path)
		{
			return ((TextField)FlashDisplay.Find(path)).Text;
		}

		[Fact]
		public void TheGuildBuildingOpensTheGuildWindow()
		{
			StartOnline(0);
			ClickBuilding("Guild Hall");

			Assert.True(FlashDisplay.Find("main/guild_mc").Visible, Log.ToString());
			Assert.DoesNotContain("Exception", Log.ToString());
		}
	}
}
