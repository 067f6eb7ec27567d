using Flash;
using Player;
using UnityEngine;
using Xunit;

namespace Castle.Tests
{
	/// <summary>The client's start from the login scene, as the host runs it.</summary>
	public class StartTests : EngineTest
	{
		[Fact]
		public void OfflineStartShowsTheSideChoiceThenLoadsTheCastleAndTheMainScreen()
		{
			StartAsNewPlayer("adornSimbol_btn");

			Assert.True("CastleA" == Application.loadedLevelName, Log.ToString());
			Assert.Null(FlashDisplay.Find("selectFraction"));
			Assert.Equal("Tester", ((TextField)FlashDisplay.Find("main/mainWidget_mc/name_txt")).Text);
			Assert.Null(Object.FindObjectOfType(typeof(ComponentsLoadingManager)));
		}
	}
}
