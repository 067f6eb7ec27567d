/*
 * Builds an overtip screen by hand, with a main camera carrying its tag, an OvertipManager
 * watching a BuildingsViewModel, and one dwelling. The test then follows the dwelling from working
 * to finished. The manager creates overtips from the changes in the view model, so the dwelling is
 * added and a frame passes before its state is switched.
 */
using System.Linq;
using Flash;
using FlashView.Overtips;
using FlashView.Overtips.Controls;
using UnityEngine;
using ViewModel.Entities.Buildings;
using ViewModel.Models;
using Xunit;

namespace Castle.Tests
{
	public class OvertipTests : EngineTest
	{
		[Fact]
		public void AFinishedCycleFliesItsSilverOffTheDwellingThenLeavesTheJumpingCollectIcon()
		{
			GameObject camera = new GameObject("MainCamera");
			camera.tag = "MainCamera";
			camera.AddComponent<Camera>();
			OvertipScreen screen = UniFlashPlayer.PushSwf<OvertipScreen>("FlashUI/overtips");
			BuildingsViewModel buildings = new BuildingsViewModel();
			new OvertipManager(screen.Layer, new LordViewModel(), buildings, screen.Templates, new GuildViewModel());
			Dwelling dwelling = new Dwelling();
			dwelling.OvertipPosition = new ViewModel.Primitives.Vector3(0f, 0f, 10f);
			dwelling.SilverForCycle = 40;
			dwelling.WorkingState = WorkingState.Working;
			buildings.Add(dwelling);
			Frames(1);

			// Finishing shows a fly-off with "+40", the dwelling's SilverForCycle, and hides the
			// collect icon while it flies.
			dwelling.WorkingState = WorkingState.Finished;
			Frames(1);
			FlyOffResOvertip flight = screen.Layer.Children.Select(c => c.DisplayObject).OfType<FlyOffResOvertip>().Single();
			CommonOvertip icon = screen.Layer.Children.Select(c => c.DisplayObject).OfType<CommonOvertip>().Single();
			Assert.True(flight.Visible);
			Assert.Equal("+40", flight.GetChildByName<TextField>("value_txt").Text);
			Assert.False(icon.Visible);

			// Two seconds let the flight end, and the icon then shows in its place.
			Seconds(2f);

			Assert.False(flight.Visible);
			Assert.True(icon.Visible);
		}
	}
}
