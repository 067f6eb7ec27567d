// Stand-in of a stock uScript node: adds integers.
/// <summary>
/// Sums every value in A and B, as an int and as a float.
/// </summary>
[NodePath("Actions/Math/Int")]
[FriendlyName("Add Int", "Adds all A and B values.")]
public class uScriptAct_AddInt : uScriptLogic
{
	public bool Out
	{
		get { return true; }
	}

	public void In([FriendlyName("A")] int[] A, [FriendlyName("B")] int[] B, [FriendlyName("Result")] out int IntResult, [FriendlyName("Float Result")] out float FloatResult)
	{
		int sum = 0;
		foreach (int value in A)
		{
			sum += value;
		}
		foreach (int value in B)
		{
			sum += value;
		}
		IntResult = sum;
		FloatResult = sum;
	}
}
