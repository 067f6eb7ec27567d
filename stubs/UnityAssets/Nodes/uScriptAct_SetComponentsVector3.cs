// Stand-in of a stock uScript node: builds a Vector3.
using UnityEngine;

/// <summary>
/// Builds a vector from X, Y and Z.
/// </summary>
[NodePath("Actions/Variables/Vector3")]
[FriendlyName("Set Components (Vector3)", "Builds a Vector3 from X, Y and Z.")]
public class uScriptAct_SetComponentsVector3 : uScriptLogic
{
	public bool Out
	{
		get { return true; }
	}

	public void In([FriendlyName("X")] float X, [FriendlyName("Y")] float Y, [FriendlyName("Z")] float Z, [FriendlyName("Output")] out Vector3 OutputVector3)
	{
		OutputVector3 = new Vector3(X, Y, Z);
	}
}
