/*
 * Runs scene and timing components on the engine's clock. Frames and Seconds advance play, so each
 * assertion reads the state after exactly that much time. Tests either load scenes through
 * ScenesManager or build bare GameObjects carrying one component, then check its effect over time.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Castle.Tests
{
	public class SceneTests : EngineTest
	{
		[Fact]
		public void LoadSceneRaisesSceneLoadedAfterTheSceneIsBuiltAndKeepsTheIndestructibleObjects()
		{
			Application.LoadLevel("LoginScene");
			Frames(1);
			ScenesManager manager = GameObject.FindGameObjectWithTag("ScenesManager").GetComponent<ScenesManager>();
			GameObject loginCamera = GameObject.FindGameObjectWithTag("MainCamera");
			List<string> loaded = new List<string>();
			// The handler records the scene name together with whether a uScriptBase object exists
			// at that moment, so "CastleA:True" shows the event comes after the scene's objects
			// are built.
			manager.SceneLoadedEvent += delegate(string scene) { loaded.Add(scene + ":" + (GameObject.FindGameObjectWithTag("uScriptBase") != null)); };
			Frames(1);

			manager.LoadScene("CastleA");
			// Three frames give the load time to finish and to raise the event exactly once.
			Frames(3);

			Assert.Equal(new[] { "CastleA:True" }, loaded);
			Assert.Equal("CastleA", Application.loadedLevelName);
			// Unity's overloaded == reports a destroyed object as null, so the login camera went
			// with the old scene while SystemObjects and ScenesManager stayed.
			Assert.True(loginCamera == null);
			Assert.NotNull(GameObject.FindGameObjectWithTag("SystemObjects"));
			Assert.NotNull(GameObject.FindGameObjectWithTag("ScenesManager"));
		}

		[Fact]
		public void TimedObjectDestructorDestroysItsObjectAfterItsTimeAndCanKeepTheChildren()
		{
			GameObject parent = new GameObject("effect");
			// The parent is inactive while the destructor is set up, so the component starts
			// running with timeOut and detachChildren already set when the parent is activated.
			parent.active = false;
			GameObject child = new GameObject("spark");
			child.transform.parent = parent.transform;
			TimedObjectDestructor destructor = parent.AddComponent<TimedObjectDestructor>();
			destructor.timeOut = 0.5f;
			destructor.detachChildren = true;
			parent.active = true;

			// At 0.4 s the 0.5 s timeout has not passed; 0.2 s more crosses it.
			Seconds(0.4f);
			Assert.True(parent != null);
			Seconds(0.2f);

			Assert.True(parent == null);
			// The child survives and has no parent, since detachChildren released it before the
			// parent was destroyed.
			Assert.True(child != null);
			Assert.Null(child.transform.parent);
		}

		[Fact]
		public void UnityTimerCallsBackOnceAfterItsIntervalAndTicksWhileRunning()
		{
			int called = 0;
			// The callback has not fired at 0.4 s, before the 0.5 s interval, and has fired
			// exactly once at 0.7 s.
			UnityTimer.WaitForSeconds(0.5f, delegate { called++; });
			Seconds(0.4f);
			Assert.Equal(0, called);
			Seconds(0.3f);
			Assert.Equal(1, called);

			UnityTimer timer = UnityTimer.Create();
			int ticks = 0;
			timer.TickEvent += delegate { ticks++; };
			// Run(1f, true) repeats every second: 2.5 s gives ticks at 1 s and 2 s, and the two
			// seconds after Stop add none, so the count is 2.
			timer.Run(1f, true);
			Seconds(2.5f);
			timer.Stop();
			Seconds(2f);
			Assert.Equal(2, ticks);
		}

		[Fact]
		public void ConstantSpeedMoverMovesAtItsSpeedAlongItsDirection()
		{
			GameObject cart = new GameObject("cart");
			ConstantSpeedMover mover = cart.AddComponent<ConstantSpeedMover>();
			mover.Direction = new Vector3(0f, 0f, 0.5f);
			mover.Speed = 3f;

			Seconds(2f);

			// About 6 is 3 units a second for 2 seconds, so the direction's length of 0.5 does not
			// scale the speed; the range allows for frame steps.
			Assert.InRange(cart.transform.position.z, 5.8f, 6.2f);
			Assert.Equal(0f, cart.transform.position.x);
		}

		[Fact]
		public void ActivitySwitcherButtonTogglesItsObjectWithTheChildren()
		{
			GameObject building = new GameObject("Tavern");
			GameObject roof = new GameObject("Roof");
			roof.transform.parent = building.transform;
			GameObject panel = new GameObject("Switcher");
			// The switcher draws a button labelled with each object's name, and a frame passes so
			// the button exists before GUI.Click.
			panel.AddComponent<GameObjectsActivitySwitcher>().Objects = new[] { building };
			Frames(1);

			GUI.Click("Tavern");
			Frames(1);

			// The roof's own flag is off too, so the switch covers the children.
			Assert.False(building.active);
			Assert.False(roof.active);
			// GUI.LastFrame holds the lines drawn in the last frame, and the button is still drawn
			// after the click.
			Assert.Contains("Button: Tavern", GUI.LastFrame[0]);
		}
	}
}
