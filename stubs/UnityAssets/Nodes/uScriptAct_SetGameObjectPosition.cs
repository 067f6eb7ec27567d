// Stand-in of a stock uScript node: moves GameObjects.
using UnityEngine;

/// <summary>
/// Puts each target at Position in world space, or moves it by Position when AsOffset is set.
/// </summary>
[NodePath("Actions/GameObjects")]
[FriendlyName("Set Position", "Sets the world position of the target GameObjects.")]
public class uScriptAct_SetGameObjectPosition : uScriptLogic
{
	public bool Out
	{
		get { return true; }
	}

	public void In([FriendlyName("Target")] GameObject[] Target, [FriendlyName("Position")] Vector3 Position, [FriendlyName("As Offset")] bool AsOffset)
	{
		foreach (GameObject target in Target)
		{
			if (target != null)
			{
				target.transform.position = AsOffset ? target.transform.position + Position : Position;
			}
		}
	}
}
