/*
 * Loads CastleA, adds a rebuild-effect component and asks the base's input events to play the
 * building effect on a new object, which must get the glow material and animation, be stored as
 * BuildFX and be gone three frames later.
 */
using Lobby.Tools;
using UnityEngine;
using Xunit;

namespace Castle.Tests
{
	public class UScriptTests : EngineTest
	{
		[Fact]
		public void RebuildEffectGraphGlowsTheBuildingEffectObjectAndRemovesItWhenTheGlowEnds()
		{
			Application.LoadLevel("CastleA");
			Frames(1);
			new GameObject("RebuildFX").AddComponent<RebuildFX_B_Component>();
			Frames(2);
			GameObject effect = new GameObject("effect");
			effect.AddComponent<MeshRenderer>();

			GameObject.FindGameObjectWithTag("uScriptBase").GetComponent<uScript_MyInputEvents>().PlayBuildingEffect(effect);

			Assert.Equal("BuildB_Glow", effect.renderer.material.name);
			Assert.True(effect.animation.IsPlaying("GlowAnimation_1"));
			Assert.Same(effect, uScriptObjectsLibrary.Get("BuildFX"));
			Frames(3);
			Assert.True(effect == null);
		}
	}
}
