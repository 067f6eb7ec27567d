using UnityEngine;
using System.Collections;
using System;

public class UnityTimer : MonoBehaviour
{
	/// <summary>
	/// Survives scene loads; tick with Run.
	/// </summary>
	public static UnityTimer Create()
	{
		var go = new GameObject("runtime_unityTimer");
		DontDestroyOnLoad(go);
		var timer = go.AddComponent<UnityTimer>();
		return timer;
	}
	
	/// <summary>
	/// Not kept across scene loads, so a scene change before the interval ends drops the callback.
	/// </summary>
	public static UnityTimer WaitForSeconds(float interval, Action callback)
	{
		var go = new GameObject("runtime_unityTimer");
		var timer = go.AddComponent<UnityTimer>();
		timer.InitInterval(interval, callback);
		return timer;
	}

	public event Action TickEvent;

	/// <summary>
	/// Seconds between ticks.
	/// </summary>
	public float Interval { get { return _interval; } }
	private float _nextTickTime;
	private bool _active;
	private float _interval = 1f;

	/// <summary>
	/// Timer call callback after a \precise number of seconds.
	/// </summary>
	/// <param name="time">Time in seconds</param>
	/// <param name="callback">callback for the timer</param>
	private void InitInterval(float time, Action callback)
	{
		StartCoroutine(WaitIntervalAndClear(time, callback));
	}

	private IEnumerator WaitIntervalAndClear(float time, Action callback) {
		// Scaled by Time.timeScale, unlike the realtime ticks of Run.
		yield return new WaitForSeconds(time);
		if (callback != null)
			callback();
		// Removes only this component; the runtime_unityTimer GameObject stays in the scene.
		Destroy(this);
	}

	/// <summary>
	/// Run the timer.
	/// </summary>
	/// <param name="interval">Interval in seconds</param>
	public void Run(float interval)
	{
		Run(interval, false);
	}

	/// <summary>
	/// Run the timer.
	/// </summary>
	/// <param name="interval">Interval in seconds.</param>
	/// <param name="skipFirstTick">If set to <c>true</c> skip first immediate tick.</param>
	public void Run(float interval, bool skipFirstTick)
	{
		_interval = interval;
		// A next tick time of 0 makes the first Update tick at once.
		_nextTickTime = skipFirstTick ? Time.realtimeSinceStartup + _interval : 0;
		_active = true;
	}

	/// <summary>
	/// Stop this timer.
	/// </summary>
	public void Stop()
	{
		_active = false;
	}

	void Update()
	{
		if (_active && Time.realtimeSinceStartup > _nextTickTime)
		{
			// Scheduled from now rather than from the due time, so delays add up and at most one
			// tick fires per frame.
			_nextTickTime = Time.realtimeSinceStartup + _interval;
			if (TickEvent != null)
				TickEvent();
		}
	}
}
