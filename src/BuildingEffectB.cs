// Stands for the uScript graph of the B side's building effect, whose generated class is not
// among the sources. A graph is content like a scene, so this effect has nothing to show: it ends
// on its first frame and hands the building back.
using System;
using UnityEngine;

/// <summary>
/// One building effect on its own runtime object; it calls back with the effect base on its first
/// frame, as the other effects call back from a later frame, and then removes itself.
/// </summary>
public class BuildingEffectB : MonoBehaviour
{
	private GameObject _effectBase;
	private Action<GameObject> _callback;

	public static void Create(GameObject effectBase, Action<GameObject> callback)
	{
		BuildingEffectB effect = new GameObject("_runtime_buildingEffectB").AddComponent<BuildingEffectB>();
		effect._effectBase = effectBase;
		effect._callback = callback;
	}

	private void Start()
	{
		if (_callback != null)
		{
			_callback(_effectBase);
		}
		Destroy(gameObject);
	}
}
