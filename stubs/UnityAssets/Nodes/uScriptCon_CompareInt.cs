// Stand-in of a stock uScript node: compares two integers.
/// <summary>
/// After In, EqualTo or NotEqualTo is set by comparing A with B.
/// </summary>
[NodePath("Conditions/Comparison")]
[FriendlyName("Compare Int", "Compares two integers.")]
public class uScriptCon_CompareInt : uScriptLogic
{
	private bool _equal;

	public bool EqualTo
	{
		get { return _equal; }
	}

	public bool NotEqualTo
	{
		get { return !_equal; }
	}

	public void In([FriendlyName("A")] int A, [FriendlyName("B")] int B)
	{
		_equal = A == B;
	}
}
