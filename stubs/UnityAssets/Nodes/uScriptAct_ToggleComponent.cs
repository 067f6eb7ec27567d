// Stand-in of a stock uScript node: switches components on and off by type name.
using System;
using UnityEngine;

/// <summary>
/// Sets enabled on each named component (a Behaviour, Renderer or Collider) on each target.
/// TurnOn, TurnOff and Toggle fire Out and their own event.
/// </summary>
[NodePath("Actions/GameObjects")]
[FriendlyName("Toggle Component", "Turns the named components on, off, or the other way round.")]
public class uScriptAct_ToggleComponent : uScriptLogic
{
	public event EventHandler OnOut;
	public event EventHandler OffOut;
	public event EventHandler ToggleOut;

	public bool Out
	{
		get { return true; }
	}

	public void TurnOn(GameObject[] Target, string[] ComponentName)
	{
		SetEnabled(Target, ComponentName, true, false);
		if (OnOut != null)
		{
			OnOut(this, new EventArgs());
		}
	}

	public void TurnOff(GameObject[] Target, string[] ComponentName)
	{
		SetEnabled(Target, ComponentName, false, false);
		if (OffOut != null)
		{
			OffOut(this, new EventArgs());
		}
	}

	public void Toggle(GameObject[] Target, string[] ComponentName)
	{
		SetEnabled(Target, ComponentName, false, true);
		if (ToggleOut != null)
		{
			ToggleOut(this, new EventArgs());
		}
	}

	/// <summary>
	/// Writes value, or the opposite of the current state when flip is set.
	/// </summary>
	private static void SetEnabled(GameObject[] targets, string[] names, bool value, bool flip)
	{
		foreach (GameObject target in targets)
		{
			if (target == null)
			{
				continue;
			}
			foreach (string name in names)
			{
				Component component = target.GetComponent(name);
				Behaviour behaviour = component as Behaviour;
				Renderer renderer = component as Renderer;
				Collider collider = component as Collider;
				if (behaviour != null)
				{
					behaviour.enabled = flip ? !behaviour.enabled : value;
				}
				else if (renderer != null)
				{
					renderer.enabled = flip ? !renderer.enabled : value;
				}
				else if (collider != null)
				{
					collider.enabled = flip ? !collider.enabled : value;
				}
			}
		}
	}
}
