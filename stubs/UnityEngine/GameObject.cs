// Stand-in of the Unity engine: GameObject with its components, tag, layer and activity (Unity 3 rules).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		private readonly List<Component> _components = new List<Component>();
		private readonly Transform _transform;
		private bool _active = true;
		private string _tag = "Untagged";
		internal bool _keepOnLoad;
		internal bool _isAsset;

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name) : this(name, false)
		{
		}

		public GameObject(string name, params Type[] components) : this(name, false)
		{
			foreach (Type type in components)
			{
				AddComponent(type);
			}
		}

		internal GameObject(string name, bool isAsset)
		{
			this.name = name;
			_isAsset = isAsset || EngineLoop.BuildingAsset;
			_transform = new Transform();
			_transform.Attach(this);
			_components.Add(_transform);
			if (!_isAsset)
			{
				EngineLoop.Register(this);
			}
		}

		public Transform transform
		{
			get { return _transform; }
		}

		public GameObject gameObject
		{
			get { return this; }
		}

		public string tag
		{
			get { return _tag; }
			// Any string is stored here, while Unity throws when the tag is not defined in the tag
			// manager.
			set { _tag = value; }
		}

		/// <summary>
		/// Any int is kept here, while Unity reports an error for a layer outside 0 to 31.
		/// </summary>
		public int layer { get; set; }

		public bool isStatic { get; set; }

		/// <summary>Unity 3: the object's own activity; children keep theirs.</summary>
		public bool active
		{
			get { return _active; }
			set { SetActive(value); }
		}

		public bool activeSelf
		{
			get { return _active; }
		}

		public bool activeInHierarchy
		{
			// Only this object's own flag and the asset mark count here, and parents are never
			// looked at. In Unity, an inactive parent makes every child inactive in the hierarchy.
			get { return _active && !_isAsset; }
		}

		public void SetActive(bool value)
		{
			if (_active == value)
			{
				return;
			}
			_active = value;
			if (_isAsset)
			{
				return;
			}
			foreach (Component c in ComponentsSnapshot())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb == null)
				{
					continue;
				}
				if (value)
				{
					mb.Activate();
				}
				else
				{
					mb.Deactivate();
				}
			}
		}

		public void SetActiveRecursively(bool state)
		{
			SetActive(state);
			foreach (Transform child in transform.ChildrenSnapshot())
			{
				child.gameObject.SetActiveRecursively(state);
			}
		}

		public bool CompareTag(string tag)
		{
			return _tag == tag;
		}

		internal List<Component> ComponentsSnapshot()
		{
			return new List<Component>(_components);
		}

		internal void RemoveComponent(Component c)
		{
			_components.Remove(c);
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			FillSerializedFields(c, 0);
			return AddExisting(c);
		}

		/// <summary>
		/// As Unity's serializer does, a serialized field of a [Serializable] class type starts as a new
		/// instance, never null (to its depth limit of 7).
		/// </summary>
		private static void FillSerializedFields(object o, int depth)
		{
			if (depth >= 7)
			{
				return;
			}
			foreach (System.Reflection.FieldInfo f in o.GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic))
			{
				Type t = f.FieldType;
				bool serialized = f.IsPublic || f.IsDefined(typeof(SerializeField), false);
				if (serialized && !f.IsInitOnly && f.GetValue(o) == null && t.IsClass && !t.IsAbstract && t.IsSerializable
					&& t.Assembly != typeof(object).Assembly && !typeof(Object).IsAssignableFrom(t) && t.GetConstructor(Type.EmptyTypes) != null)
				{
					object value = Activator.CreateInstance(t);
					FillSerializedFields(value, depth + 1);
					f.SetValue(o, value);
				}
			}
		}

		public Component AddComponent(string className)
		{
			Type type = EngineLoop.FindType(className);
			return type == null ? null : AddComponent(type);
		}

		internal Component AddExisting(Component c)
		{
			c.Attach(this);
			_components.Add(c);
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null && activeInHierarchy)
			{
				mb.Activate();
			}
			return c;
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)GetComponent(typeof(T));
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in _components)
			{
				if (type.IsInstanceOfType(c) && !c._destroyed)
				{
					return c;
				}
			}
			return null;
		}

		public Component GetComponent(string type)
		{
			foreach (Component c in _components)
			{
				if (c.GetType().Name == type && !c._destroyed)
				{
					return c;
				}
			}
			return null;
		}

		public T[] GetComponents<T>() where T : Component
		{
			return Array.ConvertAll(GetComponents(typeof(T)), c => (T)c);
		}

		public Component[] GetComponents(Type type)
		{
			List<Component> result = new List<Component>();
			foreach (Component c in _components)
			{
				if (type.IsInstanceOfType(c) && !c._destroyed)
				{
					result.Add(c);
				}
			}
			return result.ToArray();
		}

		public T GetComponentInChildren<T>() where T : Component
		{
			return (T)GetComponentInChildren(typeof(T));
		}

		public Component GetComponentInChildren(Type type)
		{
			if (_active)
			{
				Component own = GetComponent(type);
				if (own != null)
				{
					return own;
				}
			}
			foreach (Transform child in transform.ChildrenSnapshot())
			{
				Component found = child.gameObject.GetComponentInChildren(type);
				if (found != null)
				{
					return found;
				}
			}
			return null;
		}

		public T[] GetComponentsInChildren<T>() where T : Component
		{
			return GetComponentsInChildren<T>(false);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component
		{
			return Array.ConvertAll(GetComponentsInChildren(typeof(T), includeInactive), c => (T)c);
		}

		public Component[] GetComponentsInChildren(Type type)
		{
			return GetComponentsInChildren(type, false);
		}

		public Component[] GetComponentsInChildren(Type type, bool includeInactive)
		{
			List<Component> result = new List<Component>();
			CollectInChildren(type, includeInactive, result);
			return result.ToArray();
		}

		private void CollectInChildren(Type type, bool includeInactive, List<Component> result)
		{
			if (_active || includeInactive)
			{
				result.AddRange(GetComponents(type));
			}
			foreach (Transform child in transform.ChildrenSnapshot())
			{
				child.gameObject.CollectInChildren(type, includeInactive, result);
			}
		}

		public void SendMessage(string methodName)
		{
			SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage(string methodName, object value)
		{
			SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage(string methodName, SendMessageOptions options)
		{
			SendMessage(methodName, null, options);
		}

		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			bool received = false;
			if (_active)
			{
				foreach (Component c in ComponentsSnapshot())
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb != null && !mb._destroyed && Messages.Send(mb, methodName, value))
					{
						received = true;
					}
				}
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
			{
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
			}
		}

		public void SendMessageUpwards(string methodName, object value, SendMessageOptions options)
		{
			// The options argument is ignored, so no error is logged when nothing receives the
			// message. Unity logs one under RequireReceiver.
			for (Transform t = transform; t != null; t = t.parent)
			{
				t.gameObject.SendMessage(methodName, value, SendMessageOptions.DontRequireReceiver);
			}
		}

		public void BroadcastMessage(string methodName)
		{
			BroadcastMessage(methodName, null, SendMessageOptions.RequireReceiver);
		}

		public void BroadcastMessage(string methodName, object value)
		{
			BroadcastMessage(methodName, value, SendMessageOptions.RequireReceiver);
		}

		public void BroadcastMessage(string methodName, SendMessageOptions options)
		{
			BroadcastMessage(methodName, null, options);
		}

		public void BroadcastMessage(string methodName, object value, SendMessageOptions options)
		{
			// The options argument is ignored, and every level is sent with DontRequireReceiver.
			// Unlike Unity, no error is logged under RequireReceiver when nothing in the tree
			// receives.
			SendMessage(methodName, value, SendMessageOptions.DontRequireReceiver);
			foreach (Transform child in transform.ChildrenSnapshot())
			{
				child.gameObject.BroadcastMessage(methodName, value, SendMessageOptions.DontRequireReceiver);
			}
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public Light light { get { return GetComponent<Light>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter>(); } }

		public static GameObject Find(string name)
		{
			if (name.Contains("/"))
			{
				string[] parts = name.Trim('/').Split('/');
				foreach (GameObject go in EngineLoop.AllObjects())
				{
					if (go.transform.parent == null && go.name == parts[0] && go._active)
					{
						Transform found = go.transform.Find(string.Join("/", parts, 1, parts.Length - 1));
						if (parts.Length == 1)
						{
							return go;
						}
						if (found != null && found.gameObject._active)
						{
							return found.gameObject;
						}
					}
				}
				return null;
			}
			foreach (GameObject go in EngineLoop.AllObjects())
			{
				if (go.name == name && go._active)
				{
					return go;
				}
			}
			return null;
		}

		/// <summary>An object with a mesh, a renderer and the collider of that shape.</summary>
		public static GameObject CreatePrimitive(PrimitiveType type)
		{
			GameObject go = new GameObject(type.ToString());
			go.AddComponent<MeshFilter>();
			go.AddComponent<MeshRenderer>();
			switch (type)
			{
				case PrimitiveType.Sphere:
					go.AddComponent<SphereCollider>();
					break;
				case PrimitiveType.Capsule:
				case PrimitiveType.Cylinder:
					go.AddComponent<CapsuleCollider>();
					break;
				case PrimitiveType.Plane:
					go.AddComponent<MeshCollider>();
					break;
				default:
					go.AddComponent<BoxCollider>();
					break;
			}
			return go;
		}

		public static GameObject FindWithTag(string tag)
		{
			return FindGameObjectWithTag(tag);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			GameObject[] all = FindGameObjectsWithTag(tag);
			return all.Length > 0 ? all[0] : null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			List<GameObject> result = new List<GameObject>();
			// A tag that is not defined just gives an empty array here, while Unity throws for it.
			foreach (GameObject go in EngineLoop.AllObjects())
			{
				if (go._tag == tag && go._active)
				{
					result.Add(go);
				}
			}
			return result.ToArray();
		}
	}

	public enum PrimitiveType
	{
		Sphere = 0,
		Capsule = 1,
		Cylinder = 2,
		Cube = 3,
		Plane = 4
	}

	public enum SendMessageOptions
	{
		RequireReceiver = 0,
		DontRequireReceiver = 1
	}
}
