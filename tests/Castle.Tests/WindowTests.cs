/*
 * Drives the main game screen's windows through events, clicks and keys. A yes/no dialog must call
 * its callback and hide when yes is clicked, and Escape must hide only the error dialog shown over
 * the hero management window. MainScreen pushes the main movie, starts it and runs one frame
 * before any event is sent.
 */
using Flash;
using FlashView.Events;
using FlashView.Screens;
using FlashView.WindowManager;
using FlashView.Windows;
using FlashView.Windows.DialogStates;
using Player;
using UnityEngine;
using Xunit;

namespace Castle.Tests
{
	public class WindowTests : EngineTest
	{
		[Fact]
		public void ClickOnYesCallsTheDialogBackAndClosesIt()
		{
			GameScreen screen = MainScreen();
			bool answered = false;
			screen.ForceDispatchEvent(new ShowDialogEvent(new YesNoDialogState("Sell the building?", () => answered = true), WindowPriority.Important));
			Frames(1);
			DialogWindow dialog = screen.GetChildByName<DialogWindow>("dialog_mc");
			Assert.True(dialog.Visible);

			// Place gives the button a box at 100,200 of 90 by 30, so the click has an area to
			// land on.
			Click(Place(dialog.GetChildByName("yes_btn")));

			Assert.True(answered);
			Assert.False(dialog.Visible);
		}

		[Fact]
		public void EscapeClosesOnlyTheTopWindow()
		{
			GameScreen screen = MainScreen();
			screen.ForceDispatchEvent(new WindowEvent<NewHeroManageWindow>(WindowActionType.Open));
			Seconds(1f);
			screen.ShowErrorMessage("Not enough gold", false);
			Seconds(1f);
			DisplayObject heroes = screen.GetChildByName("heroManage_mc");
			DisplayObject dialog = screen.GetChildByName("dialog_mc");
			Assert.True(heroes.Visible);
			Assert.True(dialog.Visible);

			// The error dialog was opened last, so it is the top window and the only one Escape
			// should close.
			Input.TapKey(KeyCode.Escape);
			Seconds(1f);

			Assert.False(dialog.Visible);
			Assert.True(heroes.Visible);
		}

		private static GameScreen MainScreen()
		{
			GameScreen screen = UniFlashPlayer.PushSwf<GameScreen>("FlashUI/main");
			screen.StartScreen();
			Frames(1);
			return screen;
		}

		/// <summary>Stands in for the art: gives the button a place and a size.</summary>
		private static DisplayObject Place(DisplayObject target)
		{
			target.X = 100f;
			target.Y = 200f;
			target.Width = 90f;
			target.Height = 30f;
			return target;
		}
	}
}
