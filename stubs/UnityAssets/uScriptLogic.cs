// Stand-in of the uScript runtime: the base class of logic nodes and generated graphs.
using UnityEngine;

/// <summary>
/// Base of every node and graph. A graph passes its owning GameObject down to its nodes through
/// SetParent; the stock nodes work on their inputs only, so the base keeps nothing.
/// </summary>
public class uScriptLogic
{
	public virtual void SetParent(GameObject g)
	{
	}
}
