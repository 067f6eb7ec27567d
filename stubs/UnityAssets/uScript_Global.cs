// Stand-in of the uScript runtime: the global event node (the graph's start signal).
using UnityEngine;

/// <summary>
/// Raises uScriptStart from its Start, so a graph that added this component runs from the frame
/// after it was added.
/// </summary>
public class uScript_Global : uScriptEvent
{
	public delegate void uScriptEventHandler(object sender, System.EventArgs args);

	[FriendlyName("uScript Start")]
	public event uScriptEventHandler uScriptStart;

	void Start()
	{
		if (uScriptStart != null)
		{
			uScriptStart(this, new System.EventArgs());
		}
	}
}
