// Stand-in of a stock uScript node: checks for a missing or destroyed GameObject.
using UnityEngine;

/// <summary>
/// Null is set when Target is missing or destroyed, Ok otherwise.
/// </summary>
[NodePath("Conditions/GameObjects")]
[FriendlyName("Is Null", "Checks whether a GameObject is missing or destroyed.")]
public class uScriptAct_IsNull : uScriptLogic
{
	private bool _null;

	public bool Null
	{
		get { return _null; }
	}

	public bool Ok
	{
		get { return !_null; }
	}

	public void In([FriendlyName("Target")] GameObject Target)
	{
		_null = Target == null;
	}
}
