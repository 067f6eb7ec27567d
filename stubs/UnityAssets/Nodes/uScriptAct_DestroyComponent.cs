// Stand-in of a stock uScript node: removes components by type name.
using UnityEngine;

/// <summary>
/// Destroys, after the delay, each named component found on each target; missing ones are
/// skipped. Out fires at once.
/// </summary>
[NodePath("Actions/GameObjects")]
[FriendlyName("Destroy Component", "Removes the named components from the target GameObjects.")]
public class uScriptAct_DestroyComponent : uScriptLogic
{
	public bool Out
	{
		get { return true; }
	}

	public void In([FriendlyName("Target")] GameObject[] Target, [FriendlyName("Component Name")] string[] ComponentName, [FriendlyName("Delay")] float DelayTime)
	{
		foreach (GameObject target in Target)
		{
			if (target == null)
			{
				continue;
			}
			foreach (string name in ComponentName)
			{
				Component component = target.GetComponent(name);
				if (component != null)
				{
					Object.Destroy(component, DelayTime);
				}
			}
		}
	}
}
