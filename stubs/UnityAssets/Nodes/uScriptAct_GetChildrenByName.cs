// Stand-in of a stock uScript node: finds children by name.
using UnityEngine;

/// <summary>
/// Collects the children of Target (all descendants when recursive) whose name fits Name.
/// </summary>
[NodePath("Actions/GameObjects")]
[FriendlyName("Get Children By Name", "Returns the children of a GameObject whose name fits.")]
public class uScriptAct_GetChildrenByName : uScriptAct_GetChildren
{
	public void In([FriendlyName("Target")] GameObject Target, [FriendlyName("Name")] string Name, [FriendlyName("Search Method")] SearchType SearchMethod, [FriendlyName("Recursive")] bool recursive, [FriendlyName("First Child")] out GameObject FirstChild, [FriendlyName("Children")] out GameObject[] Children, [FriendlyName("Children Count")] out int ChildrenCount)
	{
		Search(Target, go => go.name, Name, SearchMethod, recursive, out FirstChild, out Children, out ChildrenCount);
	}
}
