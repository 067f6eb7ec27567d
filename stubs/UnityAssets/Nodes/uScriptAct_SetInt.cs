// Stand-in of a stock uScript node: sets an int variable.
/// <summary>
/// Copies Value to Target.
/// </summary>
[NodePath("Actions/Variables/Int")]
[FriendlyName("Set Int", "Sets an int variable.")]
public class uScriptAct_SetInt : uScriptLogic
{
	public bool Out
	{
		get { return true; }
	}

	public void In([FriendlyName("Value")] int Value, [FriendlyName("Target")] out int Target)
	{
		Target = Value;
	}
}
