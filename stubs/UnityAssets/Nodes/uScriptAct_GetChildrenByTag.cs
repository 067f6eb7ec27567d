// Stand-in of a stock uScript node: finds children by tag.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Collects the children of Target (all descendants when recursive) whose tag fits Tag.
/// ChildrenFound or ChildrenNotFound tells whether any did.
/// </summary>
[NodePath("Actions/GameObjects")]
[FriendlyName("Get Children By Tag", "Returns the children of a GameObject whose tag fits.")]
public class uScriptAct_GetChildrenByTag : uScriptLogic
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

	public void In([FriendlyName("Target")] GameObject Target, [FriendlyName("Tag")] string Tag, [FriendlyName("Search Method")] SearchType SearchMethod, [FriendlyName("Recursive")] bool recursive, [FriendlyName("First Child")] out GameObject FirstChild, [FriendlyName("Children")] out GameObject[] Children, [FriendlyName("Children Count")] out int ChildrenCount)
	{
		List<GameObject> found = new List<GameObject>();
		if (Target != null)
		{
			Collect(Target.transform, Tag, SearchMethod, recursive, found);
		}
		_found = found.Count > 0;
		FirstChild = _found ? found[0] : null;
		Children = found.ToArray();
		ChildrenCount = found.Count;
	}

	private static void Collect(Transform parent, string tag, SearchType method, bool recursive, List<GameObject> found)
	{
		foreach (Transform child in parent)
		{
			if (Fits(child.tag, tag, method))
			{
				found.Add(child.gameObject);
			}
			if (recursive)
			{
				Collect(child, tag, method, true, found);
			}
		}
	}

	private static bool Fits(string value, string tag, SearchType method)
	{
		switch (method)
		{
			case SearchType.StartsWith:
				return value.StartsWith(tag);
			case SearchType.EndsWith:
				return value.EndsWith(tag);
			case SearchType.Contains:
				return value.Contains(tag);
			default:
				return value == tag;
		}
	}
}
