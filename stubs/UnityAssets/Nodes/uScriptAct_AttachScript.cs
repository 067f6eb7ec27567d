// Stand-in of a stock uScript node: adds components by class name.
using UnityEngine;

/// <summary>
/// Adds each named script to each target.
/// </summary>
[NodePath("Actions/GameObjects")]
[FriendlyName("Attach Script", "Adds the named scripts to the target GameObjects.")]
public class uScriptAct_AttachScript : uScriptLogic
{
	public void In([FriendlyName("Target")] GameObject[] Target, [FriendlyName("Script Name")] string[] ScriptName)
	{
		foreach (GameObject target in Target)
		{
			if (target == null)
			{
				continue;
			}
			foreach (string name in ScriptName)
			{
				target.AddComponent(name);
			}
		}
	}
}
