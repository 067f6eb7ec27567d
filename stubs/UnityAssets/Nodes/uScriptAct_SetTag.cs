// Stand-in of a stock uScript node: tags GameObjects.
using UnityEngine;

/// <summary>
/// Gives target i the tag Tags[i]; targets past the end of Tags get its last tag.
/// </summary>
[NodePath("Actions/GameObjects")]
[FriendlyName("Set Tag", "Sets the tag of the target GameObjects.")]
public class uScriptAct_SetTag : uScriptLogic
{
	public void In([FriendlyName("Target")] GameObject[] Target, [FriendlyName("Tag")] string[] Tags)
	{
		if (Tags.Length == 0)
		{
			return;
		}
		for (int i = 0; i < Target.Length; i++)
		{
			if (Target[i] != null)
			{
				Target[i].tag = Tags[Mathf.Min(i, Tags.Length - 1)];
			}
		}
	}
}
