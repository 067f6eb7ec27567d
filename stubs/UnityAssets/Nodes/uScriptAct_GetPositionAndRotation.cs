// Stand-in of a stock uScript node: reads a GameObject's placement.
using UnityEngine;

/// <summary>
/// Reads the position, rotation and direction vectors of Target, in world space or, with
/// GetLocal, relative to its parent. A missing target gives zero values.
/// </summary>
[NodePath("Actions/GameObjects")]
[FriendlyName("Get Position and Rotation", "Returns the position, rotation and axes of a GameObject.")]
public class uScriptAct_GetPositionAndRotation : uScriptLogic
{
	public bool Out
	{
		get { return true; }
	}

	public void In([FriendlyName("Target")] GameObject Target, [FriendlyName("Get Local")] bool GetLocal, [FriendlyName("Position")] out Vector3 Position, [FriendlyName("Rotation")] out Quaternion Rotation, [FriendlyName("Euler Angles")] out Vector3 EulerAngles, [FriendlyName("Forward")] out Vector3 Forward, [FriendlyName("Up")] out Vector3 Up, [FriendlyName("Right")] out Vector3 Right)
	{
		if (Target == null)
		{
			Position = Vector3.zero;
			Rotation = Quaternion.identity;
			EulerAngles = Vector3.zero;
			Forward = Vector3.zero;
			Up = Vector3.zero;
			Right = Vector3.zero;
			return;
		}
		Transform transform = Target.transform;
		Position = GetLocal ? transform.localPosition : transform.position;
		Rotation = GetLocal ? transform.localRotation : transform.rotation;
		EulerAngles = GetLocal ? transform.localEulerAngles : transform.eulerAngles;
		Forward = transform.forward;
		Up = transform.up;
		Right = transform.right;
	}
}
