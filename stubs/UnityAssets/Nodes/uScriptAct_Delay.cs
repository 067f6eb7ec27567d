// Stand-in of a stock uScript node: waits a number of seconds.
using UnityEngine;

/// <summary>
/// In starts the wait and fires Immediate. The graph then calls DrivenDelay each frame; it counts
/// Time.deltaTime down, fires AfterDelay on the frame the time is up, and returns false from the
/// next call on.
/// </summary>
[NodePath("Actions/Events")]
[FriendlyName("Delay", "Waits the given number of seconds before firing After Delay.")]
public class uScriptAct_Delay : uScriptLogic
{
	private float _timeLeft;
	private bool _running;
	private bool _immediate;
	private bool _afterDelay;

	public bool Immediate
	{
		get { return _immediate; }
	}

	[FriendlyName("After Delay")]
	public bool AfterDelay
	{
		get { return _afterDelay; }
	}

	/// <summary>
	/// Restarts the wait. A duration of zero or less is over at once.
	/// </summary>
	public void In([FriendlyName("Duration", "Seconds to wait.")] float Duration)
	{
		_timeLeft = Duration;
		_immediate = true;
		_afterDelay = Duration <= 0f;
		_running = !_afterDelay;
	}

	[Driven]
	public bool DrivenDelay()
	{
		_immediate = false;
		_afterDelay = false;
		if (!_running)
		{
			return false;
		}
		_timeLeft -= Time.deltaTime;
		if (_timeLeft <= 0f)
		{
			_running = false;
			_afterDelay = true;
		}
		return true;
	}
}
