// Stand-in of a stock uScript node: sets a float variable.
/// <summary>
/// Copies Value to Target.
/// </summary>
[NodePath("Actions/Variables/Float")]
[FriendlyName("Set Float", "Sets a float variable.")]
public class uScriptAct_SetFloat : uScriptLogic
{
	public bool Out
	{
		get { return true; }
	}

	public void In([FriendlyName("Value")] float Value, [FriendlyName("Target")] out float Target)
	{
		Target = Value;
	}
}
