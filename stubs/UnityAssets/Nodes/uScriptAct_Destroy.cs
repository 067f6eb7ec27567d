// Stand-in of a stock uScript node: destroys GameObjects.
using UnityEngine;

/// <summary>
/// Destroys every target after the delay; Out fires at once.
/// </summary>
[NodePath("Actions/GameObjects")]
[FriendlyName("Destroy", "Destroys the target GameObjects after a delay.")]
public class uScriptAct_Destroy : uScriptLogic
{
	public bool Out
	{
		get { return true; }
	}

	public void In([FriendlyName("Target")] GameObject[] Target, [FriendlyName("Delay", "Seconds before the objects go.")] float DelayTime)
	{
		foreach (GameObject target in Target)
		{
			if (target != null)
			{
				Object.Destroy(target, DelayTime);
			}
		}
	}
}
