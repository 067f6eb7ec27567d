// Stand-in of a stock uScript node: compares two strings.
/// <summary>
/// Same is true after In when both strings are equal (ordinal, case-sensitive).
/// </summary>
[NodePath("Conditions/Comparison")]
[FriendlyName("Compare String", "Checks whether two strings are the same.")]
public class uScriptCon_CompareString : uScriptLogic
{
	private bool _same;

	public bool Same
	{
		get { return _same; }
	}

	public void In([FriendlyName("A")] string A, [FriendlyName("B")] string B)
	{
		_same = string.Equals(A, B);
	}
}
