// Stand-in of a stock uScript node: walks a GameObject list, one item a frame.
using UnityEngine;

/// <summary>
/// In hands out the first item and fires Iteration; each Driven call hands out the next one.
/// The call after the last item fires Done, and later calls return false. An empty list fires
/// Done from In.
/// </summary>
[NodePath("Actions/Loops")]
[FriendlyName("For Each GameObject (Auto)", "Goes through a list of GameObjects, one each frame.")]
public class uScriptAct_ForEachListGameObjectAuto : uScriptLogic
{
	private GameObject[] _list;
	private int _next;
	private bool _running;
	private bool _iteration;
	private bool _done;

	public bool Iteration
	{
		get { return _iteration; }
	}

	public bool Done
	{
		get { return _done; }
	}

	public void In([FriendlyName("List")] GameObject[] GameObjectList, [FriendlyName("Current")] out GameObject go)
	{
		_list = GameObjectList;
		_next = 0;
		_running = true;
		Step(out go);
	}

	[Driven]
	public bool Driven(out GameObject go)
	{
		if (!_running)
		{
			go = null;
			_iteration = false;
			_done = false;
			return false;
		}
		Step(out go);
		return true;
	}

	private void Step(out GameObject go)
	{
		if (_list != null && _next < _list.Length)
		{
			go = _list[_next];
			_next++;
			_iteration = true;
			_done = false;
		}
		else
		{
			go = null;
			_iteration = false;
			_done = true;
			_running = false;
		}
	}
}
