// Stand-in of the uScript runtime: its logging helper.
using UnityEngine;

/// <summary>
/// Writes uScript runtime messages to the engine log at the given level.
/// </summary>
public static class uScriptDebug
{
	public enum Type
	{
		Message,
		Warning,
		Error
	}

	public static void Log(string message, Type type)
	{
		if (type == Type.Error)
		{
			Debug.LogError(message);
		}
		else if (type == Type.Warning)
		{
			Debug.LogWarning(message);
		}
		else
		{
			Debug.Log(message);
		}
	}
}
