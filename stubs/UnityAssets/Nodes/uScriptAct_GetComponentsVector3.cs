// Stand-in of a stock uScript node: splits a Vector3.
using UnityEngine;

/// <summary>
/// Hands out the X, Y and Z of the input vector.
/// </summary>
[NodePath("Actions/Variables/Vector3")]
[FriendlyName("Get Components (Vector3)", "Returns the X, Y and Z of a Vector3.")]
public class uScriptAct_GetComponentsVector3 : uScriptLogic
{
	public bool Out
	{
		get { return true; }
	}

	public void In([FriendlyName("Input")] Vector3 InputVector3, [FriendlyName("X")] out float X, [FriendlyName("Y")] out float Y, [FriendlyName("Z")] out float Z)
	{
		X = InputVector3.x;
		Y = InputVector3.y;
		Z = InputVector3.z;
	}
}
