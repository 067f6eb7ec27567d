/*
 * Drives single Flash screens loaded by UniFlashPlayer.PushSwf with simulated input and frame
 * steps, and checks gauges, tab groups, hit testing, tooltips, bubbling, drag and drop, fades and
 * input fields. The loaded objects have no usable geometry, so tests first size and place what
 * they hit with Place, and TabsInARow builds the shared three-tab layout. Pointer and key changes
 * take effect only when Frames or Seconds advances the player, so each change is followed by a
 * frame.
 */
using System.Collections.Generic;
using System.Linq;
using Flash;
using Flash.Controls;
using FlashView.Animations;
using FlashView.Controls;
using FlashView.Events;
using FlashView.Events.UIEvents;
using FlashViewTests.ForPrileren;
using Player;
using UnityEngine;
using Xunit;

namespace Castle.Tests
{
	public class FlashTests : EngineTest
	{
		[Fact]
		public void EnergyGaugeShowsAMarkerForEachSessionTheEnergyPaysFor()
		{
			HeroEnergyControl gauge = UniFlashPlayer.PushSwf<HeroEnergyControl>("FlashUI/energy");

			gauge.MaxEnergy = 100;
			gauge.RequiredEnergyForSession = 30;
			gauge.Energy = 65;

			// With 30 energy per session, 65 energy pays for two sessions (65 / 30 rounds down to
			// 2), so of the four marker bars only those valued 30 and 60 may be visible.
			List<ProgressBar> markers = gauge.Children.Select(c => c.DisplayObject).OfType<ProgressBar>().Where(p => p.Name == "fameMarkerAnim").ToList();
			Assert.Equal(4, markers.Count);
			Assert.Equal(new[] { 30, 60 }, markers.Where(p => p.Visible).Select(p => p.Value));
		}

		[Fact]
		public void ClickOnATabChecksItAndUnchecksTheOthersOfItsGroup()
		{
			TabsScreen screen = TabsInARow();
			List<int> checkedTabs = new List<int>();
			foreach (ContainersTab<int> tab in new[] { screen.Tab1, screen.Tab2, screen.Tab3 })
			{
				tab.CheckedChanged += checkedTabs.Add;
			}
			// Checking Tab1 raises CheckedChanged with its Type, 1. Clicking Tab2 a second time,
			// when it is already checked, must raise nothing, and unchecking Tab1 adds no entry,
			// so the list ends as 1, 2.
			screen.Tab1.Checked = true;

			Click(screen.Tab2.GetChildByName("bookmark_mc"));
			Click(screen.Tab2.GetChildByName("bookmark_mc"));

			Assert.Equal(new[] { false, true, false }, new[] { screen.Tab1.Checked, screen.Tab2.Checked, screen.Tab3.Checked });
			Assert.Equal(new[] { 1, 2 }, checkedTabs);
		}

		[Fact]
		public void PointerPassesThroughHiddenAndMouseDisabledObjectsToWhatLiesBeneath()
		{
			TabsScreen screen = TabsInARow();
			// Tab2 now covers Tab1, and the counts hold only if Tab2 is hit first. The hidden Tab2
			// and then the mouse-disabled Tab2 each let one click fall to Tab1. With MouseEnabled
			// back on but MouseChildren still off, the last click reaches Tab2 itself, giving 2
			// and 2.
			screen.Tab2.X = screen.Tab1.X;
			int[] clicks = new int[2];
			screen.Tab1.Click += (s, e) => clicks[0]++;
			screen.Tab2.Click += (s, e) => clicks[1]++;
			DisplayObject button = screen.Tab2.GetChildByName("bookmark_mc");

			Click(button);
			screen.Tab2.Visible = false;
			Click(button);
			screen.Tab2.Visible = true;
			screen.Tab2.MouseEnabled = screen.Tab2.MouseChildren = false;
			Click(button);
			screen.Tab1.Checked = true;
			screen.Tab2.MouseEnabled = true;
			Click(button);

			Assert.Equal(new[] { 2, 2 }, clicks);
			Assert.False(screen.Tab2.Checked);
		}

		[Fact]
		public void HoveringATabWithATooltipAsksForItAndLeavingHidesIt()
		{
			TabsScreen screen = TabsInARow();
			screen.Tab1.TooltipText = "Friends";
			List<string> asked = new List<string>();
			screen.AddEventListener<SystemTooltipFillEvent>(e => asked.Add(e.Text));
			screen.AddEventListener<VisibilityTooltipEvent>(e => asked.Add(e.Show + " " + e.Target.Name));

			// One frame over the bookmark must raise the fill event before the visibility event.
			// (1000, 10) lies past the last tab, which ends at 290, so the next frame reports
			// leaving.
			Input.mousePosition = FlashDisplay.ScreenCentre(screen.Tab1.GetChildByName("bookmark_mc"));
			Frames(1);
			Input.mousePosition = new Vector3(1000f, 10f, 0f);
			Frames(1);

			Assert.Equal(new[] { "Friends", "True bookmark_mc", "False bookmark_mc" }, asked);
		}

		[Fact]
		public void UiEventsBubbleToTheParentsUntilAListenerStopsThem()
		{
			TabsScreen screen = TabsInARow();
			List<string> got = new List<string>();
			bool stop = false;
			// The expected list shows this UiEvent listener hearing the PanelClosedEvent that
			// bubbles from bookmark_mc through Tab1, while the StopMarketingEvent listener never
			// fires.
			screen.AddEventListener<UiEvent>(e => got.Add("screen"));
			screen.AddEventListener<StopMarketingEvent>(e => got.Add("other"));
			screen.Tab1.AddEventListener<PanelClosedEvent>(e =>
			{
				got.Add("tab");
				if (stop)
				{
					e.StopPropagation();
				}
			});

			screen.Tab1.GetChildByName("bookmark_mc").DispatchEvent(new PanelClosedEvent());
			// Once Tab1's listener calls StopPropagation, the second dispatch ends at Tab1.
			stop = true;
			screen.Tab1.GetChildByName("bookmark_mc").DispatchEvent(new PanelClosedEvent());

			Assert.Equal(new[] { "tab", "screen", "tab" }, got);
		}

		[Fact]
		public void ReleasingTheButtonOverATargetRaisesTheDropEventThereThroughTheDraggedIcon()
		{
			DropScreen screen = UniFlashPlayer.PushSwf<DropScreen>("FlashUI/drop");
			Place(screen.Source, 0f, 0f, 50f, 50f);
			Place(screen.Target, 200f, 0f, 100f, 100f);
			// The icon lies over the target at the same place and size, yet only the target may
			// receive the drop.
			screen.Drag.Visible = true;
			screen.Drag.X = 200f;
			screen.Drag.SetSize(100f, 100f);
			List<string> drops = new List<string>();
			screen.Target.AddEventListener<DropEvent>(e => drops.Add("target"));
			screen.Drag.AddEventListener<DropEvent>(e => drops.Add("icon"));

			Input.mousePosition = FlashDisplay.ScreenCentre(screen.Source);
			Frames(1);
			Input.PressKey(KeyCode.Mouse0);
			Frames(1);
			Input.mousePosition = FlashDisplay.ScreenCentre(screen.Target);
			Frames(1);
			Input.ReleaseKey(KeyCode.Mouse0);
			Frames(1);

			Assert.Equal(new[] { "target" }, drops);
		}

		[Fact]
		public void ClosedWindowFadesOutAndTurnsInvisibleWhenItsTweenEnds()
		{
			PrilerenScreen window = UniFlashPlayer.PushSwf<PrilerenScreen>("FlashUI/Guild_2");
			AnimationContext context = new AnimationContext();

			GeneralAnimations.FadeOut(window, 0.15f, f => f.Visible = false, context);
			// Two frames fall well inside the 0.15 s tween, so the window is still shown and only
			// part faded. 0.2 s passes the tween's end, where the callback hides it and alpha
			// rests at 0.
			Frames(2);
			Assert.True(window.Visible);
			Assert.InRange(window.Alpha, 0.01f, 0.99f);
			Seconds(0.2f);

			Assert.False(window.Visible);
			Assert.Equal(0f, window.Alpha);
		}

		[Fact]
		public void AnInputFieldTakesTheCharactersTypedAfterAClickUpToItsLimit()
		{
			LevelScreen screen = UniFlashPlayer.PushSwf<LevelScreen>("FlashUI/level");
			TextField field = screen.Level.GetChildByName<TextField>("level_txt");
			Place(field, 10f, 10f, 80f, 20f);
			field.TextFieldType = TextFieldType.Input;
			field.MaxLenght = 3;

			// The click gives the sized field focus, and MaxLenght 3 cuts the typed "12345" to
			// "123".
			Click(field);
			Input.Type("12345");
			Frames(1);

			Assert.Same(field, UniFlashPlayer.MainStage.Focus);
			Assert.Equal("123", field.Text);
		}

		/// <summary>
		/// Makes the three tabs one group with Types 1, 2 and 3 at X 0, 100 and 200. Each
		/// bookmark_mc is sized 90 by 30, so a 10-unit gap separates neighbours and a click at a
		/// bookmark's centre hits only its own tab.
		/// </summary>
		private static TabsScreen TabsInARow()
		{
			TabsScreen screen = UniFlashPlayer.PushSwf<TabsScreen>("FlashUI/tabs");
			ContainersTab<int>[] tabs = { screen.Tab1, screen.Tab2, screen.Tab3 };
			for (int i = 0; i < tabs.Length; i++)
			{
				tabs[i].Type = i + 1;
				tabs[i].GroupContainer = screen;
				tabs[i].Visible = true;
				tabs[i].X = i * 100f;
				Place(tabs[i].GetChildByName("bookmark_mc"), 0f, 0f, 90f, 30f);
			}
			return screen;
		}

		/// <summary>Stands in for the art: where the object lies and how big it is.</summary>
		private static void Place(DisplayObject target, float x, float y, float width, float height)
		{
			target.X = x;
			target.Y = y;
			target.Width = width;
			target.Height = height;
		}
	}
}
