// Stand-in of the uScript runtime: the master component that graphs hook their events to.
using UnityEngine;

/// <summary>
/// Marks the scene's uScript master object. The object that woke last is LatestMaster; graphs
/// add their event nodes to it and subscribe there.
/// </summary>
public class uScript_MasterComponent : MonoBehaviour
{
	private static GameObject _latestMaster;

	/// <summary>
	/// Runtime version the generated components check against.
	/// </summary>
	public static string Version
	{
		get { return "1.CMR"; }
	}

	/// <summary>
	/// Master object of the last master component woken, or null when there is none (or it was
	/// destroyed).
	/// </summary>
	public static GameObject LatestMaster
	{
		get { return _latestMaster; }
	}

	void Awake()
	{
		_latestMaster = gameObject;
	}

	void OnDestroy()
	{
		if (_latestMaster == gameObject)
		{
			_latestMaster = null;
		}
	}
}
