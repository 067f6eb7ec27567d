// Stand-in of the Unity engine: Time advanced by the frame loop, Input fed by the host.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		private static float _timeScale = 1f;

		public static float time { get; private set; }
		public static float deltaTime { get; internal set; }
		/// <summary>
		/// Gives the unsmoothed deltaTime in this stub, unlike Unity, which smooths it over recent
		/// frames.
		/// </summary>
		public static float smoothDeltaTime { get { return deltaTime; } }
		public static float realtimeSinceStartup { get; private set; }
		public static float timeSinceLevelLoad { get { return time - LevelLoadTime; } }
		public static float fixedDeltaTime { get; set; }
		/// <summary>
		/// Gives the frame time in this stub, unlike Unity, where fixedTime advances in whole
		/// fixedDeltaTime steps of the physics loop.
		/// </summary>
		public static float fixedTime { get { return time; } }
		public static float unscaledDeltaTime { get; private set; }
		public static int frameCount { get; private set; }
		public static float captureFramerate { get; set; }
		public static float maximumDeltaTime { get; set; }
		internal static float LevelLoadTime;

		public static float timeScale
		{
			get { return _timeScale; }
			set { _timeScale = value; }
		}

		static Time()
		{
			Reset();
		}

		internal static void Reset()
		{
			time = 0f;
			deltaTime = 0f;
			realtimeSinceStartup = 0f;
			fixedDeltaTime = 0.02f;
			maximumDeltaTime = 0.333f;
			frameCount = 0;
			_timeScale = 1f;
			LevelLoadTime = 0f;
		}

		internal static void Advance(float realDelta)
		{
			unscaledDeltaTime = realDelta;
			realtimeSinceStartup += realDelta;
			deltaTime = System.Math.Min(realDelta, maximumDeltaTime) * _timeScale;
			time += deltaTime;
			frameCount++;
		}
	}

	public static class Input
	{
		private static readonly HashSet<KeyCode> _held = new HashSet<KeyCode>();
		private static readonly HashSet<KeyCode> _down = new HashSet<KeyCode>();
		private static readonly HashSet<KeyCode> _up = new HashSet<KeyCode>();
		private static readonly HashSet<KeyCode> _releaseAfterFrame = new HashSet<KeyCode>();
		private static readonly Dictionary<string, float> _axes = new Dictionary<string, float>();
		private static string _typed = "";
		private static int _resetUntilFrame = -1;

		public static Vector3 mousePosition { get; set; }

		public static string inputString
		{
			get { return _typed; }
		}

		public static bool anyKey
		{
			get { return _held.Count > 0; }
		}

		public static bool anyKeyDown
		{
			get { return _down.Count > 0; }
		}

		public static bool imeIsSelected { get; set; }

		internal static void Reset()
		{
			_held.Clear();
			_down.Clear();
			_up.Clear();
			_releaseAfterFrame.Clear();
			_axes.Clear();
			_typed = "";
			_resetUntilFrame = -1;
			mousePosition = Vector3.zero;
		}

		/// <summary>After ResetInputAxes the keys and buttons read released for the rest of this frame and the next.</summary>
		private static bool AxesReset
		{
			get { return Time.frameCount <= _resetUntilFrame; }
		}

		/// <summary>The host presses a key for the next frame.</summary>
		public static void PressKey(KeyCode key)
		{
			_held.Add(key);
			_down.Add(key);
		}

		/// <summary>The host releases a key in the next frame.</summary>
		public static void ReleaseKey(KeyCode key)
		{
			_held.Remove(key);
			_up.Add(key);
		}

		/// <summary>The host presses a key for one frame and releases it in the frame after.</summary>
		public static void TapKey(KeyCode key)
		{
			PressKey(key);
			_releaseAfterFrame.Add(key);
		}

		/// <summary>The host types characters, seen by inputString in the next frame.</summary>
		public static void Type(string text)
		{
			_typed += text;
		}

		/// <summary>The host sets an axis value (Mouse ScrollWheel, Horizontal, …).</summary>
		public static void SetAxis(string axisName, float value)
		{
			_axes[axisName] = value;
		}

		internal static void EndFrame()
		{
			_down.Clear();
			_up.Clear();
			_typed = "";
			foreach (KeyCode key in _releaseAfterFrame)
			{
				_held.Remove(key);
				_up.Add(key);
			}
			_releaseAfterFrame.Clear();
			_axes.Remove("Mouse ScrollWheel");
		}

		/// <summary>The keys pressed or released in this frame, in key order, whatever ResetInputAxes did.</summary>
		internal static SortedSet<KeyCode> ChangedKeys()
		{
			SortedSet<KeyCode> keys = new SortedSet<KeyCode>(_down);
			keys.UnionWith(_up);
			return keys;
		}

		internal static bool WentDown(KeyCode key) { return _down.Contains(key); }
		internal static bool WentUp(KeyCode key) { return _up.Contains(key); }
		public static bool GetKey(KeyCode key) { return !AxesReset && _held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return !AxesReset && _down.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return !AxesReset && _up.Contains(key); }
		public static bool GetKey(string name) { return GetKey(KeyFromName(name)); }
		public static bool GetKeyDown(string name) { return GetKeyDown(KeyFromName(name)); }
		public static bool GetKeyUp(string name) { return GetKeyUp(KeyFromName(name)); }
		public static bool GetMouseButton(int button) { return GetKey(KeyCode.Mouse0 + button); }
		public static bool GetMouseButtonDown(int button) { return GetKeyDown(KeyCode.Mouse0 + button); }
		public static bool GetMouseButtonUp(int button) { return GetKeyUp(KeyCode.Mouse0 + button); }

		public static float GetAxis(string axisName)
		{
			float value;
			// An axis never set gives 0 in this stub, unlike Unity, which throws for an axis not
			// set up in the input manager.
			return _axes.TryGetValue(axisName, out value) ? value : 0f;
		}

		public static float GetAxisRaw(string axisName)
		{
			// Returns the same value as GetAxis in this stub, unlike Unity, where GetAxis smooths
			// keyboard axes and GetAxisRaw does not.
			return GetAxis(axisName);
		}

		public static void ResetInputAxes()
		{
			_axes.Clear();
			_resetUntilFrame = Time.frameCount + 1;
		}

		private static KeyCode KeyFromName(string name)
		{
			if (name.Length == 1 && char.IsLetter(name[0]))
			{
				return (KeyCode)char.ToLowerInvariant(name[0]);
			}
			return (KeyCode)System.Enum.Parse(typeof(KeyCode), name.Replace(" ", ""), true);
		}
	}
}
