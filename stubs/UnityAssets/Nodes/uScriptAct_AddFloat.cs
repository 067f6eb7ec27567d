// Stand-in of a stock uScript node: adds floats.
/// <summary>
/// Sums every value in A and B; IntResult is the sum truncated toward zero.
/// </summary>
[NodePath("Actions/Math/Float")]
[FriendlyName("Add Float", "Adds all A and B values.")]
public class uScriptAct_AddFloat : uScriptLogic
{
	public bool Out
	{
		get { return true; }
	}

	public void In([FriendlyName("A")] float[] A, [FriendlyName("B")] float[] B, [FriendlyName("Result")] out float FloatResult, [FriendlyName("Int Result")] out int IntResult)
	{
		float sum = 0f;
		foreach (float value in A)
		{
			sum += value;
		}
		foreach (float value in B)
		{
			sum += value;
		}
		FloatResult = sum;
		IntResult = (int)sum;
	}
}
