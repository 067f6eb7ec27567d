// Stand-in of a stock uScript node: sets the engine's time settings.
using UnityEngine;

/// <summary>
/// Writes the time scale, the fixed step and the longest allowed frame step.
/// </summary>
[NodePath("Actions/Time")]
[FriendlyName("Set Game Time", "Sets the time scale and the time steps.")]
public class uScriptAct_SetGameTime : uScriptLogic
{
	public bool Out
	{
		get { return true; }
	}

	public void In([FriendlyName("Time Scale")] float TimeScale, [FriendlyName("Fixed Timestep")] float FixedTimestep, [FriendlyName("Max Allowed Timestep")] float MaxAllowedTimestep)
	{
		Time.timeScale = TimeScale;
		Time.fixedDeltaTime = FixedTimestep;
		Time.maximumDeltaTime = MaxAllowedTimestep;
	}
}
