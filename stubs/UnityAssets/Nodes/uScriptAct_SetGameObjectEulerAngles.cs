// Stand-in of a stock uScript node: turns GameObjects.
using UnityEngine;

/// <summary>
/// Sets the world euler angles of each target; an axis whose Preserve flag is set keeps its
/// current angle.
/// </summary>
[NodePath("Actions/GameObjects")]
[FriendlyName("Set Euler Angles", "Sets the world rotation of the target GameObjects in degrees.")]
public class uScriptAct_SetGameObjectEulerAngles : uScriptLogic
{
	public void In([FriendlyName("Target")] GameObject[] Target, [FriendlyName("X")] float X_Axis, [FriendlyName("Preserve X")] bool PreserveX_Axis, [FriendlyName("Y")] float Y_Axis, [FriendlyName("Preserve Y")] bool PreserveY_Axis, [FriendlyName("Z")] float Z_Axis, [FriendlyName("Preserve Z")] bool PreserveZ_Axis)
	{
		foreach (GameObject target in Target)
		{
			if (target == null)
			{
				continue;
			}
			Vector3 angles = target.transform.eulerAngles;
			if (!PreserveX_Axis)
			{
				angles.x = X_Axis;
			}
			if (!PreserveY_Axis)
			{
				angles.y = Y_Axis;
			}
			if (!PreserveZ_Axis)
			{
				angles.z = Z_Axis;
			}
			target.transform.eulerAngles = angles;
		}
	}
}
