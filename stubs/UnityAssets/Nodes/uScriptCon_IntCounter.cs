// Stand-in of a stock uScript node: counts how often it was entered.
/// <summary>
/// Counts In calls starting from A and compares the count with B. Reset puts the count back to
/// A. Example: A 0, B 3 gives counts 1, 2, 3 on three In calls; the third sets EqualTo.
/// </summary>
[NodePath("Conditions/Counters")]
[FriendlyName("Int Counter", "Counts up by one on each In and compares the count with B.")]
public class uScriptCon_IntCounter : uScriptLogic
{
	private int _count;
	private bool _started;
	private int _b;

	public bool EqualTo
	{
		get { return _count == _b; }
	}

	public bool LessThan
	{
		get { return _count < _b; }
	}

	public void In([FriendlyName("A", "Start value.")] int A, [FriendlyName("B", "Value to compare with.")] int B, [FriendlyName("Current Value")] out int currentValue)
	{
		if (!_started)
		{
			_count = A;
			_started = true;
		}
		_count++;
		_b = B;
		currentValue = _count;
	}

	public void Reset([FriendlyName("A", "Start value.")] int A, [FriendlyName("B", "Value to compare with.")] int B, [FriendlyName("Current Value")] out int currentValue)
	{
		_count = A;
		_started = true;
		_b = B;
		currentValue = _count;
	}
}
