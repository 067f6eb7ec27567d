// Stand-in of a stock uScript node: sets a Vector3 variable.
using UnityEngine;

/// <summary>
/// Copies Value to TargetVector3.
/// </summary>
[NodePath("Actions/Variables/Vector3")]
[FriendlyName("Set Vector3", "Sets a Vector3 variable.")]
public class uScriptAct_SetVector3 : uScriptLogic
{
	public bool Out
	{
		get { return true; }
	}

	public void In([FriendlyName("Value")] Vector3 Value, [FriendlyName("Target")] out Vector3 TargetVector3)
	{
		TargetVector3 = Value;
	}
}
