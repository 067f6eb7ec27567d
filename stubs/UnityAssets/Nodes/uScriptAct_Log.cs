// Stand-in of a stock uScript node: writes values to the log.
using System.Text;
using UnityEngine;

/// <summary>
/// Logs the prefix, every target value and the postfix as one line.
/// </summary>
[NodePath("Actions/Debug")]
[FriendlyName("Log", "Writes the given values to the console.")]
public class uScriptAct_Log : uScriptLogic
{
	public bool Out
	{
		get { return true; }
	}

	public void In([FriendlyName("Prefix")] object Prefix, [FriendlyName("Target")] object[] Target, [FriendlyName("Postfix")] object Postfix)
	{
		StringBuilder line = new StringBuilder();
		if (Prefix != null)
		{
			line.Append(Prefix);
		}
		if (Target != null)
		{
			foreach (object value in Target)
			{
				line.Append(value == null ? "null" : value.ToString());
			}
		}
		if (Postfix != null)
		{
			line.Append(Postfix);
		}
		Debug.Log(line.ToString());
	}
}
