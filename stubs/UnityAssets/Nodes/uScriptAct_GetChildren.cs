// Stand-in of the stock uScript child-search nodes: what the search by name and by tag share.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Collects the children of a target (all descendants when recursive) whose name or tag fits;
/// ChildrenFound or ChildrenNotFound tells whether any did.
/// </summary>
public abstract class uScriptAct_GetChildren : uScriptLogic
{
	public enum SearchType
	{
		Matches,
		StartsWith,
		EndsWith,
		Contains
	}

	private bool _found;

	public bool ChildrenFound
	{
		get { return _found; }
	}

	public bool ChildrenNotFound
	{
		get { return !_found; }
	}

	protected void Search(GameObject target, Func<GameObject, string> key, string value, SearchType method, bool recursive, out GameObject firstChild, out GameObject[] children, out int childrenCount)
	{
		List<GameObject> found = new List<GameObject>();
		if (target != null)
		{
			Collect(target.transform, key, value, method, recursive, found);
		}
		_found = found.Count > 0;
		firstChild = _found ? found[0] : null;
		children = found.ToArray();
		childrenCount = found.Count;
	}

	private static void Collect(Transform parent, Func<GameObject, string> key, string value, SearchType method, bool recursive, List<GameObject> found)
	{
		foreach (Transform child in parent)
		{
			if (Fits(key(child.gameObject), value, method))
			{
				found.Add(child.gameObject);
			}
			if (recursive)
			{
				Collect(child, key, value, method, true, found);
			}
		}
	}

	private static bool Fits(string key, string value, SearchType method)
	{
		switch (method)
		{
			case SearchType.StartsWith:
				return key.StartsWith(value);
			case SearchType.EndsWith:
				return key.EndsWith(value);
			case SearchType.Contains:
				return key.Contains(value);
			default:
				return key == value;
		}
	}
}
