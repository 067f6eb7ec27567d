/*
 * Drives the castle scene the way a player meets it after the start, and checks the camera modes,
 * pointing and clicking 3D objects, reactions to JSON model updates, plan placement and territory
 * expansion, along with several scene components built on their own. Each test starts from an
 * EngineTest entry point such as StartAsNewPlayer or StartOnline, or from bare GameObjects, then
 * advances time with Frames and Seconds and reads the results from the Flash display, the scene
 * and the text log. The private helpers near the end share the static Input and EngineLoop state.
 * They keep the pointer at the screen centre so that input reaches the scene rather than a Flash
 * control. ClickObject clears the pointed object when it finishes, so no later frame still points
 * at it.
 */
using System;
using Flash;
using Lobby.Tools;
using Lobby.Controllers.Constructions.Animations;
using Lobby.Controllers.Constructions.BuildingProcess;
using Player;
using UnityEngine;
using Xunit;

namespace Castle.Tests
{
	/// <summary>The castle's 3D scene as the user meets it after the start, and its scene tools.</summary>
	public class CastleSceneTests : EngineTest
	{
		[Fact]
		public void TheWheelZoomsThroughTheCameraModesAndSkipsTheNearViewBelowMapGradeOne()
		{
			StartAsNewPlayer("adornSimbol_btn");
			CameraModeSwitcher camera = Accessor.MainCamera.GetComponent<CameraModeSwitcher>();
			Assert.Equal(CameraModes.HORIZONTAL, camera.ActiveMode);

			// At map grade 0, one step up from HORIZONTAL lands on BEAUTIFUL_BASE; the expansion
			// test shows the same step giving HORIZONTAL_NEAR once the map is at grade 1.
			Wheel(1f);
			Assert.Equal(CameraModes.BEAUTIFUL_BASE, camera.ActiveMode);
			// Two steps down end on VERTICAL, and the third step leaves it there, so the bottom
			// mode does not wrap round.
			Wheel(-1f);
			Wheel(-1f);
			Assert.Equal(CameraModes.VERTICAL, camera.ActiveMode);
			Wheel(-1f);
			Assert.Equal(CameraModes.VERTICAL, camera.ActiveMode);
		}

		[Fact]
		public void TheWheelTurnsTheCameraOnceAHalfSecondAndNotOverAControl()
		{
			StartAsNewPlayer("adornSimbol_btn");
			CameraModeSwitcher camera = Accessor.MainCamera.GetComponent<CameraModeSwitcher>();
			// Two opposite wheel turns one frame apart: only the first, -1, is taken, because the
			// second falls inside the half-second lock, so the mode ends on VERTICAL.
			Input.mousePosition = new Vector3(Screen.width / 2, Screen.height / 2, 0f);
			Input.SetAxis("Mouse ScrollWheel", -1f);
			Frames(1);
			Input.SetAxis("Mouse ScrollWheel", 1f);
			Frames(1);
			Assert.Equal(CameraModes.VERTICAL, camera.ActiveMode);

			// The one-second wait clears the lock, so any unchanged mode after the next turn comes
			// from the pointer resting on esc_btn.
			Seconds(1f);
			Action restore;
			// PointAt hands back the control's screen point and a restore action, which runs only
			// after the wheel frame.
			Input.mousePosition = FlashDisplay.PointAt(FlashDisplay.Find("main/mainWidget_mc/esc_btn"), out restore);
			Frames(1);
			Input.SetAxis("Mouse ScrollWheel", 1f);
			Frames(1);
			restore();
			Assert.Equal(CameraModes.VERTICAL, camera.ActiveMode);
		}

		[Fact]
		public void HoveringTheGateLightsItsMarkerAndAClickOpensTheStartGameWindow()
		{
			StartAsNewPlayer("adornSimbol_btn");
			GameObject gate = GameObject.Find("Gate");
			Projector marker = gate.GetComponentInChildren<Projector>();

			// The pointer sits at the centre so the Flash layer lets the input through, while
			// EngineLoop.PointAt picks the scene object by name.
			Input.mousePosition = new Vector3(Screen.width / 2, Screen.height / 2, 0f);
			EngineLoop.PointAt("Gate");
			// Two frames let both the projector marker and the outline catch up with the hover.
			Frames(2);
			Assert.True(marker.enabled);
			Assert.Same(gate, OutlineEffect.OutlinedObject);
			// Clearing the pointed object must switch off both the marker and the outline.
			EngineLoop.PointedObject = null;
			Frames(2);
			Assert.False(marker.enabled);
			Assert.Null(OutlineEffect.OutlinedObject);

			Assert.False(FlashDisplay.Find("main/startGame_mc").Visible);
			ClickGate();
			Assert.True(FlashDisplay.Find("main/startGame_mc").Visible);
		}

		[Fact]
		public void PremiumSwapsTheStandardBannersForThePremiumSkinOnceTheTerritoryIsExpandedAndBackWhenItEnds()
		{
			StartAsNewPlayer("adornSimbol_btn");
			GameObject banners = GameObject.Find("Banners");
			ModelData.LordInfo lord = Accessor.ComponentsAccessor.ModelData.LordInfo;
			// Premium ends 3600 s from now, so it is active for the whole test.
			long hourAhead = DateTimeOffset.UtcNow.ToUnixTimeSeconds() + 3600;

			lord.Update(CastleTypes.Utils.JSONParser.Read("{\"PremiumAccountEnd\": " + hourAhead + "}"));
			// At grade 0 the standard banners stay on even with premium, so the swap depends on
			// the expansion.
			Seconds(3f);
			Assert.True(banners.active);

			lord.Update(CastleTypes.Utils.JSONParser.Read("{\"LevelOfExpansion\": 1}"));
			Seconds(5f);
			Assert.False(banners.active);
			// "(Clone)" is the suffix Unity gives an instantiated copy, so this finds the premium
			// banners spawned from their prefab.
			Assert.NotNull(GameObject.Find("PremiumBanners(Clone)"));

			// An end time of 0 is already past, so premium is over; within two frames the standard
			// banners return and the clone is gone.
			lord.Update(CastleTypes.Utils.JSONParser.Read("{\"PremiumAccountEnd\": 0}"));
			Frames(2);
			Assert.True(banners.active);
			Assert.Null(GameObject.Find("PremiumBanners(Clone)"));
		}

		[Fact]
		public void ANewPlayersFirstVisitFliesTheCameraRoundUntilAKeyStopsItThenTheKeysWork()
		{
			ChooseSideAsNewPlayer("adornSimbol_btn");
			// The flyby update is only logged as not sent, and "Play" appears on a line of its own
			// while the main screen and the building controls are off.
			Assert.Contains("Request not sent: UpdateCameraFlyby", Log.ToString());
			Assert.Contains(Environment.NewLine + "Play" + Environment.NewLine, Log.ToString());
			Assert.False(FlashDisplay.Find("main").Visible);
			Assert.False(Accessor.UIControllersHolder.BuildedConstructionsUIController.IsControlsEnabled);

			// Space ends the flyby; the log then shows "Stop", and the screen and controls come
			// back.
			Program.Run("key Space");
			Seconds(1f);
			Assert.Contains(Environment.NewLine + "Stop" + Environment.NewLine, Log.ToString());
			Assert.True(FlashDisplay.Find("main").Visible);
			Assert.True(Accessor.UIControllersHolder.BuildedConstructionsUIController.IsControlsEnabled);

			// One press toggles the grid once: the last word the log has of it is the new state.
			Program.Run("key Keypad0");
			// LastGridState reads only the newest toggle line, so the earlier lines in the log do
			// not matter.
			Assert.EndsWith("enabled", LastGridState());
			Program.Run("key Keypad0");
			Assert.EndsWith("disabled", LastGridState());
		}

		[Fact]
		public void BuildingsAndTheCastleClickedByNameOpenTheirWindows()
		{
			StartOnline(0);
			Program.Run("click main/mainWidget_mc/level_txt");
			Program.Run("click3d House");
			Assert.True(FlashDisplay.Find("main/dwelling_mc").Visible);
			// Escape closes the dwelling window, and the second lets the close finish before the
			// castle is clicked.
			Program.Run("key Escape");
			Seconds(1f);

			Program.Run("click3d Castle");
			Assert.True(FlashDisplay.Find("main/alchemy_mc").Visible);
		}

		[Fact]
		public void APlanIsPlacedWhereThePointerIsMovedAndAPlacedBuildingIsMovedTheSameWay()
		{
			StartOnline(0);
			Program.Run("click main/mainWidget_mc/build_tb");
			Program.Run("click " + PlanTile("Sawmill") + "/constructBuild_btn");
			// The same screen point is used for the placement and for the move, so both requests
			// are expected with x 10 and y 10.
			Program.Run("move 960,540");
			Program.Run("click");
			// The log is polled until the placement request for the picked plan appears with these
			// grid coordinates and pitch 0.
			WaitFor(() => System.Text.RegularExpressions.Regex.IsMatch(Log.ToString(), "Request BuildingPlace: .*\"args\":{\"persistentId\":-877649087,\"x\":10,\"y\":10,\"pitch\":0}}"));

			// With the move tool on, clicking the house picks it up, and the next ground click
			// sends MoveFromPocket for construction 3.
			Program.Run("click main/containers_mc/constructionButton_pnl/consctructMoveButton_tb");
			Program.Run("click3d House");
			Program.Run("move 960,540");
			Program.Run("click");
			WaitFor(() => System.Text.RegularExpressions.Regex.IsMatch(Log.ToString(), "Request MoveFromPocket: .*\"args\":{\"constructionId\":3,\"x\":10,\"y\":10,\"pitch\":0}}"));
		}

		[Fact]
		public void ConstructionsFactoryStageTestsPassTheirChecks()
		{
			// ConstructionsFactoryTests runs its own checks in its first frame and logs the
			// success line when they all pass.
			new GameObject("Tests").AddComponent<ConstructionsFactoryTests>();
			Frames(1);

			Assert.Contains("Testing succesfully done", Log.ToString());
		}

		[Fact]
		public void ReplaceTransformsButtonSwapsTheTaggedObjectForEachPrefabInTurnAndRightControlHidesIt()
		{
			GameObject target = new GameObject("Tower");
			// The replacer finds its target by the tag Replacer_1, so the clones carry the tag on
			// and the second click can find the first clone.
			target.tag = "Replacer_1";
			target.transform.position = new Vector3(5f, 0f, 7f);
			TransformReplacer replacer = new GameObject("Replacer").AddComponent<TransformReplacer>();
			replacer.transform1 = new GameObject("Ruin").transform;
			replacer.transform2 = new GameObject("Keep").transform;
			Frames(1);

			// The first click swaps the tagged object for a copy of transform1 at the same
			// position and destroys the old object.
			GUI.Click("Replace Transforms");
			Frames(2);
			GameObject first = GameObject.FindGameObjectWithTag("Replacer_1");
			Assert.Equal("Ruin(Clone)", first.name);
			Assert.Equal(new Vector3(5f, 0f, 7f), first.transform.position);
			// A destroyed Unity object compares equal to null, so this proves the original tower
			// was removed.
			Assert.True(target == null);
			// The second click uses transform2, so each click moves on to the next prefab.
			GUI.Click("Replace Transforms");
			Frames(2);
			Assert.Equal("Keep(Clone)", GameObject.FindGameObjectWithTag("Replacer_1").name);

			// Right Control hides the replacer's GUI, so its button is no longer drawn.
			Input.TapKey(KeyCode.RightControl);
			Frames(2);
			Assert.DoesNotContain(GUI.LastFrame, line => line.Contains("Replace Transforms"));
		}

		[Fact]
		public void ABillboardTurnsWithTheCamera()
		{
			GameObject camera = new GameObject("Camera");
			// Camera.main finds a camera by the MainCamera tag, which is how the billboard gets
			// this camera.
			camera.tag = "MainCamera";
			camera.AddComponent<Camera>();
			camera.transform.rotation = Quaternion.Euler(30f, 90f, 0f);
			GameObject sign = new GameObject("Sign");
			sign.AddComponent<CameraFacingBillboard>();

			Frames(1);

			// After one frame the sign faces back along the camera's view and shares its up
			// vector, within 0.1 degrees.
			Assert.True(Vector3.Angle(sign.transform.forward, -camera.transform.forward) < 0.1f);
			Assert.True(Vector3.Angle(sign.transform.up, camera.transform.up) < 0.1f);
		}

		[Fact]
		public void APickedPlanFollowsTheCursorOnTheGridAndAClickOnFreeGroundSendsThePlacement()
		{
			StartAsNewPlayer("adornSimbol_btn");
			// Grade 1 and 1000 silver are set before the plans panel opens.
			ServerUpdate(Accessor.ComponentsAccessor.ModelData.LordInfo, "{\"LevelOfExpansion\": 1}");
			ServerUpdate(Accessor.ComponentsAccessor.ModelData.Resources, "{\"Silver\": 1000}");
			ClickControl("main/mainWidget_mc/build_tb");
			ClickControl(PlanTile("Sawmill"));
			PointAtScreen(0f);
			BuildingBrush brush = (BuildingBrush)UnityEngine.Object.FindObjectOfType(typeof(BuildingBrush));
			// At the screen centre the brush snaps to this world position, which is free ground.
			Assert.Equal(new Vector3(1078.5f, 27f, 1206.5f), brush.transform.position);

			// A sixteenth of the screen width to the right moves the brush east onto cells where
			// the plan cannot be placed.
			PointAtScreen(Screen.width / 16f);
			Assert.True(brush.transform.position.x > 1078.5f);
			Assert.False(brush.Unit.CanBePlaced(brush.Position));
			// A click on blocked ground keeps the brush and sends nothing.
			PressLeft();
			Assert.True(brush != null);
			Assert.DoesNotContain("BuildingPlace", Log.ToString());

			PointAtScreen(0f);
			// Back on free ground, a click sends BuildingPlace and destroys the brush, which then
			// compares equal to null.
			PressLeft();
			Assert.Contains("Request not sent: BuildingPlace {\"persistentId\":", Log.ToString());
			Assert.True(brush == null);
		}

		[Fact]
		public void ExpandingTheTerritoryPlaysTheExpansionGraphAndUnlocksTheNearCameraView()
		{
			StartAsNewPlayer("adornSimbol_btn");
			GameObject graphs = GameObject.FindGameObjectWithTag("uScriptBase");

			ServerUpdate(Accessor.ComponentsAccessor.ModelData.LordInfo, "{\"LevelOfExpansion\": 1}");
			Frames(1);
			// Grade 1 of 2 widens the territory map to 16, and the expansion graph is added to the
			// uScriptBase object.
			Assert.Contains("Map was succesfully expanded to grade 1/2", Log.ToString());
			Assert.Equal(16, Accessor.MapController.TerritoryMap.Width);
			Assert.NotNull(graphs.GetComponent<CastleA_Extension_01_Component>());
			// Seven and a half seconds are enough for the graph to play out and remove its
			// component.
			Seconds(7.5f);
			Assert.Null(graphs.GetComponent<CastleA_Extension_01_Component>());

			// After the expansion, one wheel step up reaches HORIZONTAL_NEAR, which was skipped at
			// grade 0.
			Wheel(1f);
			Assert.Equal(CameraModes.HORIZONTAL_NEAR, Accessor.MainCamera.GetComponent<CameraModeSwitcher>().ActiveMode);
		}

		[Fact]
		public void ACastleOfTheLastGradeLoads()
		{
			// The online player file's grade 1 is raised to 2 before the start, which gives a map
			// 20 wide instead of 16.
			StartOnline(0, PlayerFile.Replace("\"LevelOfExpansion\": 1", "\"LevelOfExpansion\": 2"));
			Assert.True(FlashDisplay.Find("main/mainWidget_mc").Visible);
			Assert.Equal(20, Accessor.MapController.TerritoryMap.Width);
			Assert.DoesNotContain("Exception", Log.ToString());
		}

		[Fact]
		public void TheLastExpansionFromThePlansPanelLeavesThePanelWorking()
		{
			StartOnline(0);
			ClickControl("main/mainWidget_mc/build_tb");
			// The Town walls plan performs the last expansion straight from the plans panel.
			Program.Run("click " + PlanTile("Town walls") + "/constructBuild_btn");
			WaitFor(() => Log.ToString().Contains("Map was succesfully expanded to grade 2/2"));
			// After half a second the panel must still build a sawmill brush without any
			// exception.
			Program.Run("wait 0.5");
			Program.Run("click " + PlanTile("Sawmill") + "/constructBuild_btn");

			Assert.NotNull(UnityEngine.Object.FindObjectOfType(typeof(BuildingBrush)));
			Assert.DoesNotContain("Exception", Log.ToString());
		}

		[Fact]
		public void AnExpansionWhileAWindowIsOpenWaitsUntilTheLastWindowCloses()
		{
			StartAsNewPlayer("adornSimbol_btn");
			GameObject graphs = GameObject.FindGameObjectWithTag("uScriptBase");
			ClickGate();
			Assert.True(FlashDisplay.Find("main/startGame_mc").Visible);

			ServerUpdate(Accessor.ComponentsAccessor.ModelData.LordInfo, "{\"LevelOfExpansion\": 1}");
			// With startGame_mc open, eight seconds, more than the 7.5 the graph needs, still
			// leave the graph waiting.
			Seconds(8f);
			Assert.NotNull(graphs.GetComponent<CastleA_Extension_01_Component>());

			// Closing the window with Escape lets the held expansion play; it is gone 7.5 s later.
			Input.TapKey(KeyCode.Escape);
			Seconds(1f);
			Assert.False(FlashDisplay.Find("main/startGame_mc").Visible);
			Seconds(7.5f);
			Assert.Null(graphs.GetComponent<CastleA_Extension_01_Component>());
		}

		[Fact]
		public void TheSellBrushTurnsAClickOnAPlacedBuildingIntoTheSellQuestionInsteadOfItsWindow()
		{
			StartOnline(0);
			ServerUpdate(Accessor.ComponentsAccessor.ModelData.LordInfo, "{\"LevelOfExpansion\": 1}");
			GameObject house = null;
			// The house is found by its world position among the scene's UIControl components; if
			// several match, the last one wins.
			foreach (UnityEngine.Object o in UnityEngine.Object.FindObjectsOfType(typeof(Unity.Components.DefaultUIWrappers.UIControl)))
			{
				if (((Component)o).transform.position == new Vector3(1033f, 27f, 1185.5f))
				{
					house = ((Component)o).gameObject;
				}
			}
			// Without any tool, clicking the house opens its dwelling window.
			ClickObject(house);
			Assert.True(FlashDisplay.Find("main/dwelling_mc").Visible);
			Input.TapKey(KeyCode.Escape);
			Seconds(1f);

			ClickControl("main/mainWidget_mc/build_tb");
			// With the sell tool on, the same click opens the sell dialog instead of the dwelling
			// window.
			ClickControl("main/containers_mc/constructionButton_pnl/constructionSell_tb");
			ClickObject(house);

			Assert.True(FlashDisplay.Find("main/dialog_mc").Visible);
			Assert.False(FlashDisplay.Find("main/dwelling_mc").Visible);
		}

		[Fact]
		public void AScriptNoGraphPlaysCallsBackAtOnceWhileTheFlyByCallsBackWhenItsGraphEnds()
		{
			StartAsNewPlayer("adornSimbol_btn");
			uScript_ScriptProviderEvents provider = GameObject.FindGameObjectWithTag("uScriptBase").GetComponent<uScript_ScriptProviderEvents>();
			int unknown = 0;
			int flight = 0;

			// An unknown script name has no graph to play, so its callback runs at once, inside
			// Play.
			provider.Play("NoSuchScript", delegate { unknown++; });
			// The CameraObservation callback waits for its graph to end, which happens within the
			// 30 s.
			provider.Play("CameraObservation", delegate { flight++; });

			Assert.Equal(1, unknown);
			Assert.Equal(0, flight);
			Seconds(30f);
			Assert.Equal(1, flight);
		}

		private string LastGridState()
		{
			// Every toggle writes an "enabled" or "disabled" line, and the last match is the
			// current state; with no match the index is -1 and the collection throws, failing the
			// test.
			System.Text.RegularExpressions.MatchCollection states = System.Text.RegularExpressions.Regex.Matches(Log.ToString(), "Sections drawing (en|dis)abled");
			return states[states.Count - 1].Value;
		}

		/// <summary>Applies a change as the server's model update does.</summary>
		private static void ServerUpdate(ModelData.BasicTypes.ModelDataObject target, string json)
		{
			// The frame after the update lets the model's listeners react before the caller
			// asserts.
			target.Update(CastleTypes.Utils.JSONParser.Read(json));
			Frames(1);
		}

		/// <summary>Puts the pointer over the scene, right of the screen's centre by the given pixels.</summary>
		private static void PointAtScreen(float right)
		{
			Input.mousePosition = new Vector3(Screen.width / 2 + right, Screen.height / 2, 0f);
			// Three frames let the raycast and the brush follow the new pointer position.
			Frames(3);
		}

		private static void PressLeft()
		{
			// Press and release fall in separate frames so the release is seen as its own event;
			// the two frames after it let the click's effects appear.
			Input.PressKey(KeyCode.Mouse0);
			Frames(1);
			Input.ReleaseKey(KeyCode.Mouse0);
			Frames(2);
		}

		/// <summary>The Flash player and its input, as the start makes them.</summary>
		private static void UIPlayer()
		{
			// The Flash player must be initialised before the Tools scene with CustomInput is
			// made, and the pointer starts at the centre.
			UniFlashPlayer.Init();
			Scenes.Make("Tools", "Tools", "CustomInput");
			Input.mousePosition = new Vector3(Screen.width / 2, Screen.height / 2, 0f);
			Frames(1);
		}

		private static void ClickGate()
		{
			ClickObject(GameObject.Find("Gate"));
		}

		/// <summary>Clicks the scene object with the pointer over the scene, not over a control.</summary>
		private static void ClickObject(GameObject target)
		{
			// The pointer goes to the centre so no Flash control takes the click, while
			// PointedObject names the scene object under it.
			Input.mousePosition = new Vector3(Screen.width / 2, Screen.height / 2, 0f);
			EngineLoop.PointedObject = target;
			Frames(1);
			PressLeft();
			// One second lets the window the click opens finish appearing, and the pointed object
			// is then cleared so later frames do not keep hovering it.
			Seconds(1f);
			EngineLoop.PointedObject = null;
		}

		[Fact]
		public void AKeyStopsAScriptTheScreenPlaysAndBringsTheScreenBack()
		{
			StartAsNewPlayer("adornSimbol_btn");
			bool ended = false;

			// Playing through GameScreenDispatcher hides the main screen; the false argument is
			// passed as it stands.
			Accessor.ComponentsAccessor.GameScreenDispatcher.Play("CameraObservation", false, delegate { ended = true; });
			Frames(2);
			Assert.False(FlashDisplay.Find("main").Visible);
			// Space stops the script, which fires the end callback and brings the main screen
			// back.
			Input.TapKey(KeyCode.Space);
			Seconds(1f);

			Assert.True(ended);
			Assert.True(FlashDisplay.Find("main").Visible);
			Assert.Contains(Environment.NewLine + "Stop" + Environment.NewLine, Log.ToString());
		}

		[Fact]
		public void TheMapEditorShowsASectionForEachCellAndExportsOnlyTheOpenOnes()
		{
			// A fresh MapData gives four cells, and MapView builds one SectionView for each, named
			// by its x;y coordinates.
			Unity.Components.MapEditor.MapData map = new Unity.Components.MapEditor.MapData();
			Unity.Components.MapEditor.MapView view = new GameObject("Map").AddComponent<Unity.Components.MapEditor.MapView>();
			view.Initialize(map);
			Unity.Components.MapEditor.SectionView locked = GameObject.Find("Section (1;0)").GetComponent<Unity.Components.MapEditor.SectionView>();
			Assert.Equal(4, view.GetComponentsInChildren<Unity.Components.MapEditor.SectionView>().Length);

			// Locking cell 1,0 also makes its view inactive, as the check after the export shows.
			map[1, 0].IsOpen = false;
			string file = System.IO.Path.Combine(Application.persistentDataPath, "sections.xml");
			Assert.True(Unity.Components.MapEditor.DataExporter.SaveSectionsSet(map, file));

			Assert.False(locked.Active);
			string xml = System.IO.File.ReadAllText(file);
			// Splitting on "<Item>" yields one more piece than there are items, so 3 means only
			// the three open cells were exported.
			Assert.Equal(3, xml.Split("<Item>").Length - 1);
			// Carriage returns are removed so the check does not depend on the line endings.
			Assert.DoesNotContain("<x>1</x>\n<y>0</y>", xml.Replace("\r", ""));
		}

		[Fact]
		public void TheLoaderTestKeepsOneInstanceOfThePickedPrefabAndReportsTheUnload()
		{
			GameObject prefab = new GameObject("Tower");
			ObjectLoaderTest loader = new GameObject("Loader").AddComponent<ObjectLoaderTest>();
			loader.Objects = new[] { prefab };
			Frames(1);

			// Picking Tower twice still leaves a single clone, so a new pick replaces the loaded
			// instance instead of adding another.
			GUI.Click("Tower");
			Frames(1);
			GUI.Click("Tower");
			Frames(2);
			// Unload resources logs "Clearing memory...Ok" once it is done.
			GUI.Click("Unload resources");
			Frames(3);

			Assert.Single(UnityEngine.Object.FindObjectsOfType(typeof(GameObject)), o => o.name == "Tower(Clone)");
			Assert.Contains("Clearing memory...Ok", Log.ToString());
		}

		[Fact]
		public void TheGuildTestSceneShowsTheGuildScreenOnItsOwn()
		{
			new GameObject("Scene").AddComponent<PrilerenTestSceen>();
			Frames(1);

			// The scene shows only the guild screen and its manage panel, with nothing else on the
			// display.
			Assert.Equal(new[] { "Guild_2 PrilerenScreen", "Guild_2/guildManage_pnl Control" }, FlashDisplay.Lines());
		}

		[Fact]
		public void PlacedTextureControlsFillALineThenWrapAndReportAClickOnlyWhilePointedAt()
		{
			Unity.Components.DefaultUIWrappers.UIPlacementPattern pattern = new Unity.Components.DefaultUIWrappers.UIPlacementPattern();
			// With two controls to a line, the third config wraps: x falls back from 300 to 250
			// and y moves down 50, from 5 to 55, by the 50-pixel height.
			pattern.LineVolume = 2;
			Unity.Components.DefaultUIWrappers.UIControl[] controls = new Unity.Components.DefaultUIWrappers.UIControl[3];
			for (int i = 0; i < 3; i++)
			{
				Unity.Components.DefaultUIWrappers.UIElementConfig config = pattern.Next();
				controls[i] = Unity.Components.DefaultUIWrappers.UIWrappersFactory.CreateControl(new Texture2D(1, 1), config.Inset, config.Position);
			}
			Assert.Equal(new Rect(300f, 5f, 50f, 50f), controls[1].GetConfig().Inset);
			Assert.Equal(new Rect(250f, 55f, 50f, 50f), controls[2].GetConfig().Inset);
			int clicks = 0;
			controls[2].MouseUpEvent += delegate { clicks++; };
			UIPlayer();

			// The first click has nothing pointed at, so it does not count; only the one made
			// while pointing at controls[2] does.
			PressLeft();
			EngineLoop.PointedObject = controls[2].gameObject;
			Frames(1);
			PressLeft();

			Assert.Equal(1, clicks);
		}

		[Fact]
		public void TheSetPositionGraphPutsTheObjectsOverTheSourceRaisedByTheValues()
		{
			GameObject source = new GameObject("Source");
			source.transform.position = new Vector3(1f, 10f, 5f);
			GameObject a = new GameObject("A");
			GameObject b = new GameObject("B");
			SetPosition graph = new GameObject("Graph").AddComponent<SetPosition_Component>().uScript;
			Frames(1);

			// Each object goes to the source's x and z and to its y raised by the sum of the
			// values: 10 + 2 + 3 = 15, then 10 + 1 = 11.
			graph.In(new[] { 2f, 3f }, new[] { a, b }, source);
			Assert.Equal(new Vector3(1f, 15f, 5f), a.transform.position);
			Assert.Equal(new Vector3(1f, 15f, 5f), b.transform.position);
			graph.In(new[] { 1f }, new[] { a }, source);
			Assert.Equal(new Vector3(1f, 11f, 5f), a.transform.position);
			Assert.True(graph.Out);
		}

		[Fact]
		public void AStoppedBuildingFinishesItsWorkLoopBeforeItGoesIdle()
		{
			GameObject mill = new GameObject("Mill");
			GameObject smoke = new GameObject("Smoke");
			// The switcher shows the children tagged with the current state and hides the others.
			smoke.tag = "work";
			smoke.transform.parent = mill.transform;
			GameObject sign = new GameObject("Sign");
			sign.tag = "idle";
			sign.transform.parent = mill.transform;
			Animation animation = mill.AddComponent<Animation>();
			animation.AddClip(new AnimationClip { length = 2f, wrapMode = UnityEngine.WrapMode.Loop }, "work");
			animation.AddClip(new AnimationClip { length = 1f, wrapMode = UnityEngine.WrapMode.Loop }, "idle");
			AnimationsSwitcher switcher = AnimationsSwitcher.Create(mill);

			// Timeline: work starts at t=0 and idle is asked for at t=0.5; the tagged children
			// switch at once.
			switcher.SwitchState(ConstructionAnimationStates.WORK);
			Seconds(0.5f);
			Assert.True(smoke.active);
			Assert.False(sign.active);
			switcher.SwitchState(ConstructionAnimationStates.IDLE);
			Seconds(1f);
			Assert.True(sign.active);
			Assert.False(smoke.active);
			// At t=1.5 the 2 s work loop is still playing, and by t=2.5 it has ended and idle
			// plays, so the clip finishes its loop before it changes.
			Assert.True(animation.IsPlaying("work"));
			Seconds(1f);
			Assert.True(animation.IsPlaying("idle"));
			Assert.False(animation.IsPlaying("work"));
		}

		[Fact]
		public void TheWaterTextureScrollsWithTimeAndTheCameraRendersDepthForIt()
		{
			GameObject camera = new GameObject("Camera");
			camera.tag = "MainCamera";
			camera.AddComponent<Camera>();
			UVScroller water = new GameObject("Water").AddComponent<UVScroller>();
			water.material = new Material(Shader.Find("Water"));

			Seconds(10f);

			// After 10 s the offset is about (1, -0.14), so the texture has moved in both
			// directions.
			Vector2 offset = water.material.GetTextureOffset("_MainTex");
			Assert.InRange(offset.x, 0.99f, 1.01f);
			Assert.InRange(offset.y, -0.145f, -0.14f);
			// Only the Depth flag is masked out, so any other depth flags the camera has do not
			// matter.
			Assert.Equal(DepthTextureMode.Depth, camera.camera.depthTextureMode & DepthTextureMode.Depth);
		}

		/// <summary>Turns the wheel with the pointer over the scene, then waits past the wheel's half second.</summary>
		private static void Wheel(float value)
		{
			Input.mousePosition = new Vector3(Screen.width / 2, Screen.height / 2, 0f);
			Input.SetAxis("Mouse ScrollWheel", value);
			Frames(1);
			// 0.6 s is more than the half-second wheel lock, so the next turn is always taken.
			Seconds(0.6f);
		}
	}
}
