// Stand-in of the Unity engine: the frame loop that the host and the tests drive.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Runs frames as the Unity player does: FixedUpdate, Start, Update, Invoke, coroutines, LateUpdate,
	/// OnGUI, end of frame, destruction, scene loads and quitting. The host runs it in real time, the
	/// tests with a fixed step.
	/// </summary>
	public static class EngineLoop
	{
		internal enum Phase
		{
			FixedUpdate,
			Update,
			EndOfFrame
		}

		private sealed class PendingInvoke
		{
			public MonoBehaviour Owner;
			public string Method;
			public float Time;
			public float Rate;
		}

		private sealed class PendingDestroy
		{
			public Object Target;
			public float Time;
		}

		private sealed class PendingLoad
		{
			public string Name;
			public bool Additive;
			public AsyncOperation Operation;
		}

		private static List<GameObject> _objects = new List<GameObject>();
		private static List<Coroutine> _coroutines = new List<Coroutine>();
		private static List<PendingInvoke> _invokes = new List<PendingInvoke>();
		private static List<PendingDestroy> _destroys = new List<PendingDestroy>();
		private static List<PendingLoad> _loads = new List<PendingLoad>();
		private static readonly Dictionary<string, int> _layers = new Dictionary<string, int>();
		private static float _fixedTime;
		private static bool _quitRequested;

		private static GameObject _mouseOver;
		private static GameObject _mouseDown;

		/// <summary>The scene object under the pointer (the host points at objects by name); null for none.</summary>
		public static GameObject PointedObject;

		/// <summary>Set while a builder makes an asset (a prefab): such objects stay out of the scene.</summary>
		internal static bool BuildingAsset;

		/// <summary>Builds the named scene's objects; the host sets it. Returns false for an unknown scene.</summary>
		public static Func<string, bool> SceneBuilder;

		/// <summary>True once the program has quit (Application.Quit or the window closed, not cancelled).</summary>
		public static bool HasQuit { get; private set; }

		/// <summary>Clears the scene, time, input and settings, for a fresh start.</summary>
		public static void Reset()
		{
			foreach (GameObject go in AllObjects())
			{
				DestroyNow(go);
			}
			_objects = new List<GameObject>();
			_coroutines = new List<Coroutine>();
			_invokes = new List<PendingInvoke>();
			_destroys = new List<PendingDestroy>();
			_loads = new List<PendingLoad>();
			_fixedTime = 0f;
			_quitRequested = false;
			PointedObject = null;
			_mouseOver = null;
			_mouseDown = null;
			HasQuit = false;
			Time.Reset();
			Input.Reset();
			GUI.Reset();
			Application.Reset();
			Resources.Reset();
			Cursor.Reset();
		}

		public static void RunFrames(int count, float step)
		{
			for (int i = 0; i < count && !HasQuit; i++)
			{
				RunFrame(step);
			}
		}

		/// <summary>Runs frames of the given step until the given seconds have passed.</summary>
		public static void RunFor(float seconds, float step)
		{
			int frames = Math.Max(1, (int)Math.Ceiling(seconds / step - 1e-4));
			RunFrames(frames, step);
		}

		/// <summary>Runs one frame of the given length in seconds.</summary>
		public static void RunFrame(float deltaTime)
		{
			Time.Advance(deltaTime);
			float frameDelta = Time.deltaTime;
			while (_fixedTime + Time.fixedDeltaTime <= Time.time)
			{
				_fixedTime += Time.fixedDeltaTime;
				// In FixedUpdate deltaTime is the fixed step.
				Time.deltaTime = Time.fixedDeltaTime;
				ForEachLive("FixedUpdate", true);
				Resume(Phase.FixedUpdate);
			}
			Time.deltaTime = frameDelta;
			// Start runs only after this frame's fixed steps, and FixedUpdate skips behaviours
			// that have not started, so a new behaviour gets no FixedUpdate in its first frame;
			// Unity calls Start before the first FixedUpdate.
			foreach (MonoBehaviour mb in LiveBehaviours())
			{
				if (!mb._started && mb.IsLive)
				{
					mb._started = true;
					Messages.Call(mb, "Start");
				}
			}
			List<Event> guiEvents = GUI.BeginFrame();
			// Every GUI event but the last reaches OnGUI before Update here, while Unity makes all
			// of a frame's OnGUI calls after LateUpdate.
			foreach (Event e in guiEvents.GetRange(0, guiEvents.Count - 1))
			{
				Event.current = e;
				ForEachLive("OnGUI", false);
			}
			Event.current = null;
			SendMouseMessages();
			ForEachLive("Update", true);
			RunInvokes();
			Resume(Phase.Update);
			TickComponents(Time.deltaTime);
			ForEachLive("LateUpdate", true);
			Event.current = guiEvents[guiEvents.Count - 1];
			ForEachLive("OnGUI", false);
			GUI.EndFrame();
			Resume(Phase.EndOfFrame);
			RunDestroys();
			RunLoads();
			if (_quitRequested)
			{
				_quitRequested = false;
				QuitNow();
			}
			Input.EndFrame();
		}

		/// <summary>The window's close button: OnApplicationQuit, then the end unless the client cancels it.</summary>
		public static void CloseWindow()
		{
			QuitNow();
		}

		/// <summary>Puts the pointer on the scene object of that name; false when there is none.</summary>
		public static bool PointAt(string name)
		{
			GameObject go = GameObject.Find(name);
			PointedObject = go;
			return go != null;
		}

		/// <summary>
		/// Unity's mouse messages to the object under the pointer, before Update: enter, over and exit as
		/// the pointer moves; down, drag, up and up-as-button with the left button.
		/// </summary>
		private static void SendMouseMessages()
		{
			// No raycast or collider is needed here: the pointed object gets the messages, while
			// Unity sends them only to objects with a collider or GUI element under the mouse.
			GameObject pointed = PointedObject != null ? PointedObject : null;
			if (_mouseOver != pointed)
			{
				if (_mouseOver != null)
				{
					_mouseOver.SendMessage("OnMouseExit", SendMessageOptions.DontRequireReceiver);
				}
				_mouseOver = pointed;
				if (pointed != null)
				{
					pointed.SendMessage("OnMouseEnter", SendMessageOptions.DontRequireReceiver);
				}
			}
			if (pointed != null)
			{
				pointed.SendMessage("OnMouseOver", SendMessageOptions.DontRequireReceiver);
				if (Input.GetMouseButtonDown(0))
				{
					_mouseDown = pointed;
					pointed.SendMessage("OnMouseDown", SendMessageOptions.DontRequireReceiver);
				}
			}
			if (_mouseDown != null && Input.GetMouseButton(0))
			{
				_mouseDown.SendMessage("OnMouseDrag", SendMessageOptions.DontRequireReceiver);
			}
			if (_mouseDown != null && Input.GetMouseButtonUp(0))
			{
				GameObject down = _mouseDown;
				_mouseDown = null;
				down.SendMessage("OnMouseUp", SendMessageOptions.DontRequireReceiver);
				if (down == pointed)
				{
					down.SendMessage("OnMouseUpAsButton", SendMessageOptions.DontRequireReceiver);
				}
			}
		}

		/// <summary>Sends OnApplicationFocus to every behaviour.</summary>
		public static void SetFocus(bool focus)
		{
			foreach (MonoBehaviour mb in LiveBehaviours())
			{
				if (mb._awoken && !mb._destroyed)
				{
					Messages.Send(mb, "OnApplicationFocus", focus);
				}
			}
		}

		internal static void RequestQuit()
		{
			_quitRequested = true;
		}

		private static void QuitNow()
		{
			Application.BeginQuit();
			foreach (MonoBehaviour mb in LiveBehaviours())
			{
				if (mb._awoken && !mb._destroyed)
				{
					Messages.Call(mb, "OnApplicationQuit");
				}
			}
			if (Application.EndQuit())
			{
				HasQuit = true;
			}
		}

		internal static void Register(GameObject go)
		{
			_objects.Add(go);
		}

		internal static List<GameObject> AllObjects()
		{
			List<GameObject> live = new List<GameObject>();
			foreach (GameObject go in _objects)
			{
				if (!go._destroyed)
				{
					live.Add(go);
				}
			}
			return live;
		}

		private static List<MonoBehaviour> LiveBehaviours()
		{
			List<MonoBehaviour> result = new List<MonoBehaviour>();
			foreach (GameObject go in AllObjects())
			{
				foreach (Component c in go.ComponentsSnapshot())
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb != null)
					{
						result.Add(mb);
					}
				}
			}
			return result;
		}

		private static void TickComponents(float deltaTime)
		{
			foreach (GameObject go in AllObjects())
			{
				if (!go.activeInHierarchy)
				{
					continue;
				}
				foreach (Component c in go.ComponentsSnapshot())
				{
					ITicking ticking = c as ITicking;
					if (ticking != null)
					{
						ticking.Tick(deltaTime);
					}
				}
			}
		}

		private static void ForEachLive(string message, bool startedOnly)
		{
			foreach (MonoBehaviour mb in LiveBehaviours())
			{
				if (mb.IsLive && (mb._started || !startedOnly))
				{
					Messages.Call(mb, message);
				}
			}
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine c = new Coroutine(owner, routine);
			owner._coroutines.Add(c);
			_coroutines.Add(c);
			c.Step();
			return c;
		}

		private static void Resume(Phase phase)
		{
			foreach (Coroutine c in _coroutines.ToArray())
			{
				if (c.Owner._destroyed)
				{
					c.Stop();
				}
				else if (c.Ready(phase))
				{
					c.Step();
				}
			}
			_coroutines.RemoveAll(c => c.Done);
		}

		internal static void ScheduleInvoke(MonoBehaviour owner, string method, float time, float rate)
		{
			PendingInvoke invoke = new PendingInvoke();
			invoke.Owner = owner;
			invoke.Method = method;
			invoke.Time = Time.time + time;
			invoke.Rate = rate;
			_invokes.Add(invoke);
		}

		internal static void CancelInvoke(MonoBehaviour owner, string method)
		{
			_invokes.RemoveAll(i => i.Owner == owner && (method == null || i.Method == method));
		}

		internal static bool IsInvoking(MonoBehaviour owner, string method)
		{
			return _invokes.Exists(i => i.Owner == owner && i.Method == method);
		}

		private static void RunInvokes()
		{
			foreach (PendingInvoke invoke in _invokes.ToArray())
			{
				if (!_invokes.Contains(invoke) || invoke.Time > Time.time)
				{
					continue;
				}
				if (invoke.Owner._destroyed)
				{
					_invokes.Remove(invoke);
					continue;
				}
				if (invoke.Rate > 0f)
				{
					invoke.Time += invoke.Rate;
				}
				else
				{
					_invokes.Remove(invoke);
				}
				Messages.Invoke(invoke.Owner, invoke.Method, null);
			}
		}

		internal static void ScheduleDestroy(Object target, float delay)
		{
			PendingDestroy d = new PendingDestroy();
			d.Target = target;
			d.Time = Time.time + delay;
			_destroys.Add(d);
		}

		private static void RunDestroys()
		{
			foreach (PendingDestroy d in _destroys.ToArray())
			{
				if (d.Time <= Time.time)
				{
					_destroys.Remove(d);
					DestroyNow(d.Target);
				}
			}
		}

		internal static void DestroyNow(Object target)
		{
			if (target._destroyed)
			{
				return;
			}
			GameObject go = target as GameObject;
			if (go != null)
			{
				foreach (Transform child in go.transform.ChildrenSnapshot())
				{
					DestroyNow(child.gameObject);
				}
				foreach (Component c in go.ComponentsSnapshot())
				{
					if (!(c is Transform))
					{
						DestroyComponent(c);
					}
				}
				go.transform.Detach();
				go.transform._destroyed = true;
				go._destroyed = true;
				_objects.Remove(go);
				return;
			}
			Component component = target as Component;
			if (component != null)
			{
				if (component is Transform)
				{
					Debug.LogError("Destroying the transform component is not permitted.");
					return;
				}
				DestroyComponent(component);
				return;
			}
			target._destroyed = true;
		}

		private static void DestroyComponent(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null)
			{
				mb.Deactivate();
				if (mb._awoken)
				{
					Messages.Call(mb, "OnDestroy");
				}
				_invokes.RemoveAll(i => i.Owner == mb);
			}
			c._destroyed = true;
			c.gameObject.RemoveComponent(c);
		}

		internal static AsyncOperation Load(string name, bool additive)
		{
			PendingLoad load = new PendingLoad();
			load.Name = name;
			load.Additive = additive;
			load.Operation = new AsyncOperation();
			_loads.Add(load);
			return load.Operation;
		}

		private static void RunLoads()
		{
			List<PendingLoad> loads = _loads;
			_loads = new List<PendingLoad>();
			foreach (PendingLoad load in loads)
			{
				if (!load.Additive)
				{
					foreach (GameObject go in AllObjects())
					{
						if (go.transform.parent == null && !go._keepOnLoad)
						{
							DestroyNow(go);
						}
					}
				}
				bool built = SceneBuilder != null && SceneBuilder(load.Name);
				if (!built)
				{
					Debug.LogError("Level '" + load.Name + "' (-1) couldn't be loaded because it has not been added to the build settings.");
					continue;
				}
				Application.SetLoadedLevel(load.Name);
				foreach (MonoBehaviour mb in LiveBehaviours())
				{
					if (mb.IsLive)
					{
						Messages.Send(mb, "OnLevelWasLoaded", Application.loadedLevel);
					}
				}
				// An async load finishes at the end of the frame that asked for it, while in Unity
				// it can take several frames.
				load.Operation._isDone = true;
			}
		}

		/// <summary>Clones an object; a GameObject is cloned with its children and components.</summary>
		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			if (ReferenceEquals(original, null) || original._destroyed)
			{
				throw new ArgumentException("The Object you want to instantiate is null.");
			}
			Component component = original as Component;
			GameObject source = component != null ? component.gameObject : original as GameObject;
			if (source == null)
			{
				// A shallow copy: arrays, lists and other reference fields stay shared with the
				// original, while Unity copies serialized data into the new object.
				Object copy = (Object)typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(original, null);
				copy.name = original.name + "(Clone)";
				return copy;
			}
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(new ReferenceComparer());
			bool wasBuilding = BuildingAsset;
			BuildingAsset = false;
			GameObject clone = CloneTree(source, map);
			BuildingAsset = wasBuilding;
			clone.name = source.name + "(Clone)";
			if (position.HasValue)
			{
				clone.transform.position = position.Value;
			}
			if (rotation.HasValue)
			{
				clone.transform.rotation = rotation.Value;
			}
			foreach (Object o in map.Values)
			{
				Remap(o, map);
			}
			Activate(clone);
			return component != null ? map[component] : clone;
		}

		private static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
		{
			GameObject clone = new GameObject(source.name);
			map[source] = clone;
			map[source.transform] = clone.transform;
			clone.tag = source.tag;
			clone.layer = source.layer;
			clone.transform.localPosition = source.transform.localPosition;
			clone.transform.localRotation = source.transform.localRotation;
			clone.transform.localScale = source.transform.localScale;
			MethodInfo memberwise = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);
			foreach (Component c in source.ComponentsSnapshot())
			{
				if (c is Transform)
				{
					continue;
				}
				// Copies every field shallowly, private and non-serialized ones too, so lists and
				// arrays stay shared with the source; Unity copies only serialized fields, deep,
				// and leaves the rest at their defaults.
				Component copy = (Component)memberwise.Invoke(c, null);
				MonoBehaviour mb = copy as MonoBehaviour;
				if (mb != null)
				{
					mb.ResetRuntimeState();
				}
				copy.Attach(clone);
				AttachWithoutMessages(clone, copy);
				map[c] = copy;
			}
			foreach (Transform child in source.transform.ChildrenSnapshot())
			{
				GameObject childClone = CloneTree(child.gameObject, map);
				childClone.transform.SetParent(clone.transform, false);
			}
			if (!source.activeSelf)
			{
				clone.SetActive(false);
			}
			return clone;
		}

		private static readonly FieldInfo _componentsField = typeof(GameObject).GetField("_components", BindingFlags.Instance | BindingFlags.NonPublic);

		private static void AttachWithoutMessages(GameObject go, Component c)
		{
			((List<Component>)_componentsField.GetValue(go)).Add(c);
		}

		private static void Activate(GameObject go)
		{
			if (go.activeInHierarchy)
			{
				foreach (Component c in go.ComponentsSnapshot())
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb != null)
					{
						mb.Activate();
					}
				}
			}
			foreach (Transform child in go.transform.ChildrenSnapshot())
			{
				Activate(child.gameObject);
			}
		}

		/// <summary>Points the clone's references to objects of the cloned tree at their clones.</summary>
		private static void Remap(Object clone, Dictionary<Object, Object> map)
		{
			if (!(clone is MonoBehaviour))
			{
				return;
			}
			for (Type t = clone.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					// Only fields whose declared type is an Object are remapped, so references
					// held in arrays, lists or nested classes still point into the original tree;
					// Unity remaps those as well.
					if (typeof(Object).IsAssignableFrom(f.FieldType))
					{
						Object value = f.GetValue(clone) as Object;
						Object mapped;
						if (!ReferenceEquals(value, null) && map.TryGetValue(value, out mapped))
						{
							f.SetValue(clone, mapped);
						}
					}
				}
			}
		}

		private sealed class ReferenceComparer : IEqualityComparer<Object>
		{
			public bool Equals(Object a, Object b)
			{
				return ReferenceEquals(a, b);
			}

			public int GetHashCode(Object o)
			{
				return o.GetInstanceID();
			}
		}

		internal static Type FindType(string name)
		{
			foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type type = assembly.GetType(name);
				if (type != null)
				{
					return type;
				}
			}
			return null;
		}

		/// <summary>Names a layer for LayerMask.NameToLayer; the host sets the project's layers.</summary>
		public static void DefineLayer(string name, int layer)
		{
			_layers[name] = layer;
		}

		internal static int LayerOf(string name)
		{
			int layer;
			if (_layers.TryGetValue(name, out layer))
			{
				return layer;
			}
			switch (name)
			{
				case "Default": return 0;
				case "TransparentFX": return 1;
				case "Ignore Raycast": return 2;
				case "Water": return 4;
				default: return -1;
			}
		}

		internal static string NameOfLayer(int layer)
		{
			foreach (KeyValuePair<string, int> pair in _layers)
			{
				if (pair.Value == layer)
				{
					return pair.Key;
				}
			}
			// When no layer was defined, only Default comes back by name here, while Unity's
			// LayerToName also names layers 1, 2 and 4.
			return layer == 0 ? "Default" : "";
		}
	}
}
