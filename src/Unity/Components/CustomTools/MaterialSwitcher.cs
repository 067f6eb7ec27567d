/*
 * Puts one material on an object's renderers. SetMaterial keeps each renderer's slot count and
 * skips particle renderers and children of an object named visualSectionBase.
 * SetMaterialAndAddAnimations first removes projector objects. It then moves renderers to the
 * Default layer, destroys particle renderer objects and gives the rest one slot. Finally it plays
 * the clip on each renderer's Animation, adding one where missing, and returns these Animations.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Unity.Components.CustomTools
{
	public static class MaterialSwitcher
	{
		public static void SetMaterial(GameObject go, Material m)
		{
			Renderer[] renderers = go.GetComponentsInChildren<Renderer>();
			foreach (var r in renderers)
			{
				if (r.GetType() == typeof(ParticleRenderer)) continue;
				if (r.transform.parent != null && r.transform.parent.name == "visualSectionBase")
					continue;
				Material[] mn = new Material[r.materials.Length];

				for (int i = 0; i < mn.Length; ++i)
				{
					mn[i] = m;
				}
				r.materials = mn;

			}
		}

		public static List<Animation> SetMaterialAndAddAnimations(GameObject go, Material m, AnimationClip clip)
		{
			var projectors = go.GetComponentsInChildren<Projector>();
			foreach (var p in projectors)
			{
				// Destroy takes effect at frame end, so the renderer search below still finds
				// renderers under removed projectors.
				Object.Destroy(p.gameObject);
			}
			var list = new List<Animation>();
			Renderer[] renderers = go.GetComponentsInChildren<Renderer>();
			foreach (var r in renderers)
			{
				r.gameObject.layer = LayerMask.NameToLayer("Default");
				if (r.GetType() == typeof(ParticleRenderer))
				{
					Object.Destroy(r.gameObject);
					continue;
				}
				// Cuts the renderer down to a single slot, whatever count it had before.
				Material[] mn = new Material[1];

				for (int i = 0; i < mn.Length; ++i)
				{
					mn[i] = m;
					break;
				}
				r.materials = mn;

				Animation a;
				if(r.gameObject.GetComponent<Animation>() == null)
					a= r.gameObject.AddComponent<Animation>();
				else
					a = r.gameObject.GetComponent<Animation>();
				a.clip = clip;
				a.AddClip(clip, clip.name);
				a.Play();
				list.Add(a);
			}
			return list;
		}
	}
}
