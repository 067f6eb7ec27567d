// Stand-in of a stock uScript node: branches on a bool.
/// <summary>
/// After In, exactly one of True and False is set, following the value.
/// </summary>
[NodePath("Conditions/Comparison")]
[FriendlyName("Compare Bool", "Branches on the given bool value.")]
public class uScriptCon_CompareBool : uScriptLogic
{
	private bool _value;

	public bool True
	{
		get { return _value; }
	}

	public bool False
	{
		get { return !_value; }
	}

	public void In([FriendlyName("Bool")] bool Bool)
	{
		_value = Bool;
	}
}
