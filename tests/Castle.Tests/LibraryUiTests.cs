/*
 * Checks parts of the running client beyond the hero screens: config loading, camera zoom steps,
 * the window holder's last-window event, the disconnect alert, tooltips, overtips and dragging
 * within the talent set. Each test starts the client through EngineTest helpers and reads results
 * from display paths, the log or static state.
 */
using System;
using Flash;
using Lobby.Configs;
using Lobby.Tools;
using Lobby.UI;
using Player;
using UnityEngine;
using Xunit;

namespace Castle.Tests
{
	/// <summary>Start-up settings, the screen's dispatcher and windows, alerts, tooltips, overtips and drag and drop in the running client.</summary>
	public class LibraryUiTests : EngineTest
	{
		[Fact]
		public void StartLoadsTheCommonSettingsWithoutTouchingTheHotKeysOfTheSameName()
		{
			// The search folders are emptied before the login scene loads. The test then expects
			// the common ShowGrid setting to be true while the hot key of the same name keeps
			// Keypad0.
			CydeRa.CLI.CommandsManager.ConfigSearchFolders.Clear();
			Application.LoadLevel("LoginScene");
			Frames(3);

			Assert.Contains("Loading config...Ok", Log.ToString());
			Assert.DoesNotContain("bad value", Log.ToString());
			Assert.Equal(KeyCode.Keypad0, HotKeysConfig.ShowGrid);
			Assert.True(Config.ShowGrid);
		}

		[Fact]
		public void TheZoomButtonsStepTheCastleCameraAndTheLastStepDisablesItsButton()
		{
			StartAsNewPlayer("adornSimbol_btn");
			CameraModeSwitcher camera = Accessor.MainCamera.GetComponent<CameraModeSwitcher>();
			Flash.Controls.Button zoomIn = (Flash.Controls.Button)FlashDisplay.Find("main/mainWidget_mc/zoomIn_btn");
			Flash.Controls.Button zoomOut = (Flash.Controls.Button)FlashDisplay.Find("main/mainWidget_mc/zoomOut_btn");

			// One step in reaches BEAUTIFUL_BASE, and two steps out from there reach VERTICAL, the
			// last mode, which disables zoom out only.
			ClickControl("main/mainWidget_mc/zoomIn_btn");
			Assert.Equal(CameraModes.BEAUTIFUL_BASE, camera.ActiveMode);
			ClickControl("main/mainWidget_mc/zoomOut_btn");
			ClickControl("main/mainWidget_mc/zoomOut_btn");

			Assert.Equal(CameraModes.VERTICAL, camera.ActiveMode);
			Assert.False(zoomOut.Enabled);
			Assert.True(zoomIn.Enabled);
		}

		[Fact]
		public void ClosingTheLastOpenWindowRaisesOnLastWindowClosed()
		{
			StartAsNewPlayer("adornSimbol_btn");
			int closed = 0;
			Action counter = delegate { closed++; };
			// The event is static, so the handler is removed in finally; otherwise it would
			// outlive this test and count closes in later ones.
			UIControllersHolder.OnLastWindowClosed += counter;
			try
			{
				Assert.False(UIControllersHolder.IsAnyWindowOpened);
				ClickControl("main/containers_mc/heroPanelContainer_mc/heroItem_mc#2/heroPanelInfo_btn");
				Assert.True(UIControllersHolder.IsAnyWindowOpened);

				// After Escape, a second lets the close finish, by which time the event must have
				// fired exactly once.
				Input.TapKey(KeyCode.Escape);
				Seconds(1f);

				Assert.False(UIControllersHolder.IsAnyWindowOpened);
				Assert.Equal(1, closed);
			}
			finally
			{
				UIControllersHolder.OnLastWindowClosed -= counter;
			}
		}

		[Fact]
		public void ALostConnectionShowsTheDisconnectAlertWhichExplainsItself()
		{
			StartAsNewPlayer("adornSimbol_btn");

			// A frame lets the alert appear before its button is clicked, and the text is then
			// searched across all display lines.
			Accessor.SceneEvents.CallOnConnectionLostEvent();
			Frames(1);
			ClickControl("main/errors_mc/diconnect_btn");

			Assert.Contains(UILocalization.TextResources.ConnectionLost, string.Join("\n", FlashDisplay.Lines()));
		}

		[Fact]
		public void HoveringAMainPanelButtonShowsItsTooltipAndLeavingHidesIt()
		{
			StartAsNewPlayer("adornSimbol_btn");
			DisplayObject tooltip = FlashDisplay.Find("main/tooltip_mc");
			Action restore;

			// PointAt also hands back restore, which the test calls after the pointer has moved
			// off to (-100, -100). Tooltip state and text are read before that move.
			Input.mousePosition = FlashDisplay.PointAt(FlashDisplay.Find("main/mainWidget_mc/build_tb"), out restore);
			Seconds(1f);
			bool shown = tooltip.Visible;
			string text = ((TextField)FlashDisplay.Find("main/tooltip_mc/tooltip_txt")).Text;
			Input.mousePosition = new Vector3(-100f, -100f, 0f);
			Seconds(1f);
			restore();

			Assert.True(shown);
			Assert.Equal(UILocalization.TextResources.TooltipMainPanelConstructionPanelBtn, text);
			Assert.False(tooltip.Visible);
		}

		[Fact]
		public void HoveringAResourceAPlanOrALibraryTalentShowsItsOwnResolvedTooltip()
		{
			StartOnline(0);
			Assert.Equal("Silver\n5000", Hover("main/resources_mc/silver"));
			ClickControl("main/containers_mc/heroPanelContainer_mc/heroItem_mc#2/heroPanelInfo_btn");
			ClickControl("main/heroManage_mc/tab2_mc");
			const string library = "main/heroManage_mc/talents_pnl/library/libraryControl_mc/inventoryButtonsContainer/libraryItem#";
			string talents = Hover(library + "2/icon_mc") + "|" + Hover(library + "3/icon_mc");
			Input.TapKey(KeyCode.Escape);
			Seconds(1f);
			ClickControl("main/mainWidget_mc/build_tb");
			string plans = Hover("main/containers_mc/heroPanelConstuct_mc/constructItem_mc#2") + "|" + Hover("main/containers_mc/heroPanelConstuct_mc/constructItem_mc#3");
			Player.Program.Run("click3d House");
			Seconds(1f);
			plans += "|" + Hover("main/dwelling_mc/bld_mc/upg_btn");

			Assert.Equal("Saws wood. In the castle: 1.|Heroes take quests here. In the castle: 1.|Upgrades the House to its next level.", plans);
			Assert.Equal("Quick Step\nThe hero runs faster for a while. Upgrade level: 0.|Stone Skin\nThe hero takes less damage for a while. Upgrade level: 0.", talents);
		}

		[Fact]
		public void AnOpenWindowHidesTheBuildingOvertipsUntilItCloses()
		{
			StartOnline(0);
			// Three overtips show at first; the open window must bring the count to 0, and closing
			// it must restore all three.
			int shown = VisibleOvertips();

			ClickControl("main/containers_mc/heroPanelContainer_mc/heroItem_mc#2/heroPanelInfo_btn");
			int whileOpen = VisibleOvertips();
			Input.TapKey(KeyCode.Escape);
			Seconds(1f);

			Assert.Equal(3, shown);
			Assert.Equal(0, whileOpen);
			Assert.Equal(3, VisibleOvertips());
		}

		[Fact]
		public void DraggingATalentOntoAnotherCellOfTheSetAsksTheServerToSwapThem()
		{
			StartOnline(0);
			ClickControl("main/containers_mc/heroPanelContainer_mc/heroItem_mc#2/heroPanelInfo_btn");
			ClickControl("main/heroManage_mc/tab2_mc");
			string cells = "main/heroManage_mc/talents_pnl/talentManageSetIcon_mc#";
			// Set icon #2 is position 0 with talent 21, and #4 is the empty position 2, so the
			// request names talent2Id 0. Waiting for the answer line keeps the assertions after
			// the round trip.
			Player.Program.Run("drag " + cells + "2/icon_mc " + cells + "4/icon_mc");
			WaitFor(() => Log.ToString().Contains("Answer SwapItemsInTalentSet"));

			Assert.Contains("\"heroId\":11,\"position\":0,\"talentId\":21,\"position2\":2,\"talent2Id\":0", Log.ToString());
			Assert.DoesNotContain("EXCEPTION", Log.ToString());
		}

		/// <summary>
		/// Counts lines of FlashDisplay.Lines under main/overtips_mc/ that end in " CommonOvertip".
		/// The overtip test expects this count to fall to 0 while a window is open.
		/// </summary>
		private static int VisibleOvertips()
		{
			int count = 0;
			foreach (string line in FlashDisplay.Lines())
			{
				if (line.StartsWith("main/overtips_mc/") && line.EndsWith(" CommonOvertip"))
				{
					count++;
				}
			}
			return count;
		}
	}
}
