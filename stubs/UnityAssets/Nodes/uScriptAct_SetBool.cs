// Stand-in of a stock uScript node: sets a bool variable.
/// <summary>
/// True and False write that value to Target; Out fires after either.
/// </summary>
[NodePath("Actions/Variables/Bool")]
[FriendlyName("Set Bool", "Sets a bool variable to true or false.")]
public class uScriptAct_SetBool : uScriptLogic
{
	public bool Out
	{
		get { return true; }
	}

	public void True([FriendlyName("Target")] out bool Target)
	{
		Target = true;
	}

	public void False([FriendlyName("Target")] out bool Target)
	{
		Target = false;
	}
}
