// Stand-in of a stock uScript node: reads a GameObject's world scale.
using UnityEngine;

/// <summary>
/// Hands out the world (lossy) scale of Target and its three parts; a missing target gives zero.
/// </summary>
[NodePath("Actions/GameObjects")]
[FriendlyName("Get Global Scale", "Returns the world scale of a GameObject.")]
public class uScriptAct_GetGameObjectGlobalScale : uScriptLogic
{
	public bool Out
	{
		get { return true; }
	}

	public void In([FriendlyName("Target")] GameObject Target, [FriendlyName("Scale")] out Vector3 Scale, [FriendlyName("X")] out float X, [FriendlyName("Y")] out float Y, [FriendlyName("Z")] out float Z)
	{
		Scale = Target != null ? Target.transform.lossyScale : Vector3.zero;
		X = Scale.x;
		Y = Scale.y;
		Z = Scale.z;
	}
}
