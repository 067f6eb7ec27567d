// Stand-in of a stock uScript node: finds children by tag.
using UnityEngine;

/// <summary>
/// Collects the children of Target (all descendants when recursive) whose tag fits Tag.
/// </summary>
[NodePath("Actions/GameObjects")]
[FriendlyName("Get Children By Tag", "Returns the children of a GameObject whose tag fits.")]
public class uScriptAct_GetChildrenByTag : uScriptAct_GetChildren
{
	public void In([FriendlyName("Target")] GameObject Target, [FriendlyName("Tag")] string Tag, [FriendlyName("Search Method")] SearchType SearchMethod, [FriendlyName("Recursive")] bool recursive, [FriendlyName("First Child")] out GameObject FirstChild, [FriendlyName("Children")] out GameObject[] Children, [FriendlyName("Children Count")] out int ChildrenCount)
	{
		Search(Target, go => go.tag, Tag, SearchMethod, recursive, out FirstChild, out Children, out ChildrenCount);
	}
}
