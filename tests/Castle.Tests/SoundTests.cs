/*
 * Checks sound playback through registered resources. Each test registers short AudioClips under
 * the paths the game loads, then plays UI sounds or music and inspects the AudioSource objects in
 * the scene. Playing lists the clip names of the sources now playing, which is how the tests count
 * clicks and overlapping tracks.
 */
using System.Linq;
using Flash;
using FlashView.Controls;
using Player;
using Render;
using UnityEngine;
using Xunit;

namespace Castle.Tests
{
	public class SoundTests : EngineTest
	{
		[Fact]
		public void ClickSoundPlaysAtTheEffectsLevelTimesTheMasterLevelAndFollowsTheirChanges()
		{
			// The click clip lasts 2 s, so its source is gone after the 2.5 s wait.
			Resources.Register("Sounds/Click", () => new AudioClip { name = "Click", length = 2f });
			PerformanceController.MasterSoundLevel = 1f;
			PerformanceController.FxLevel = 0.8f;
			Slider slider = UniFlashPlayer.PushSwf<Slider>("FlashUI/slider");
			DisplayObject back = slider.GetChildByName("back");
			back.Width = 200f;
			back.Height = 20f;

			// A press and release at the centre of the 200-wide track clicks the slider, which
			// sets it to 0.5 and plays the click.
			Input.mousePosition = FlashDisplay.ScreenCentre(back);
			Frames(1);
			Input.PressKey(KeyCode.Mouse0);
			Frames(1);
			Input.ReleaseKey(KeyCode.Mouse0);
			Frames(1);
			AudioSource click = Object.FindObjectsOfType<AudioSource>().Single(s => s.clip.name == "Click");
			// Volume is FxLevel times MasterSoundLevel: 0.8 × 1 = 0.8 while playing, then 0.8 ×
			// 0.5 = 0.4 after the master level changes, read from the same source without a
			// replay.
			float playing = click.volume;
			PerformanceController.MasterSoundLevel = 0.5f;
			float halved = click.volume;
			Seconds(2.5f);

			Assert.Equal(0.5f, slider.SelectedValue, 2);
			Assert.Equal(0.8f, playing, 3);
			Assert.Equal(0.4f, halved, 3);
			// A destroyed Unity object converts to false, so the source was removed once the 2 s
			// clip ended.
			Assert.False(click);
		}

		[Fact]
		public void AClickedButtonPlaysItsClickSoundAndADisabledOneNone()
		{
			// A 5 s clip keeps each source playing through the test, so Playing counts every click
			// made.
			Resources.Register("Sounds/Click", () => new AudioClip { name = "Click", length = 5f });
			StartOnline(0);
			ClickControl("main/containers_mc/heroPanelContainer_mc/heroItem_mc#2/heroPanelInfo_btn");
			const string skin = "main/heroManage_mc/heroStats_pnl/heroSkin/";

			Assert.False(((Flash.Controls.Button)FlashDisplay.Find(skin + "left")).Enabled);
			ClickControl(skin + "left");
			// The disabled left arrow must add no click, and only the enabled right arrow then
			// plays one.
			int disabled = Playing().Count(n => n == "Click");
			ClickControl(skin + "right");

			Assert.Equal(0, disabled);
			Assert.Equal(1, Playing().Count(n => n == "Click"));
		}

		[Fact]
		public void MainMusicFlowStartsTheNextTrackCrossingTheEndOfTheOne()
		{
			// The host's two tracks of the folder, shorter.
			Resources.Register("Sounds/MusicFlowA/TrackA1", () => new AudioClip { name = "1", length = 5f });
			Resources.Register("Sounds/MusicFlowA/TrackA2", () => new AudioClip { name = "2", length = 5f });

			// Each track lasts 5 s. At 1 s one plays, and at 2.5 s two different ones play, one of
			// them the first, so the next track started before the first ended.
			new Lobby.Controllers.Sounds.SoundController(CastleTypes.PlayerFraction.FractionA).StartMainMusicFlow();
			Seconds(1f);
			string[] first = Playing();
			Seconds(1.5f);
			string[] crossing = Playing();

			Assert.Single(first);
			Assert.Equal(2, crossing.Length);
			Assert.NotEqual(crossing[0], crossing[1]);
			Assert.Contains(first[0], crossing);
		}

		private static string[] Playing()
		{
			return Object.FindObjectsOfType<AudioSource>().Where(s => s.isPlaying).Select(s => s.clip.name).ToArray();
		}
	}
}
