// Stand-in of a stock uScript node: scales GameObjects.
using UnityEngine;

/// <summary>
/// Sets the local scale of each target.
/// </summary>
[NodePath("Actions/GameObjects")]
[FriendlyName("Set Scale", "Sets the local scale of the target GameObjects.")]
public class uScriptAct_SetGameObjectScale : uScriptLogic
{
	public bool Out
	{
		get { return true; }
	}

	public void In([FriendlyName("Target")] GameObject[] Target, [FriendlyName("Scale")] Vector3 Scale)
	{
		foreach (GameObject target in Target)
		{
			if (target != null)
			{
				target.transform.localScale = Scale;
			}
		}
	}
}
