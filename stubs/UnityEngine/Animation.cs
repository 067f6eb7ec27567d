// Stand-in of the Unity engine: Animation with its states, played over time (no bones are moved), and AudioSource.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
	public enum PlayMode { StopSameLayer = 0, StopAll = 4 }
	public enum QueueMode { CompleteOthers = 0, PlayNow = 2 }
	public enum AnimationBlendMode { Blend = 0, Additive = 1 }
	public enum AnimationCullingType { AlwaysAnimate = 0, BasedOnRenderers = 1 }

	/// <summary>Engine components that advance each frame (animations, sounds).</summary>
	internal interface ITicking
	{
		void Tick(float deltaTime);
	}

	public sealed class AnimationClip : Object
	{
		public float length { get; set; }
		public float frameRate { get; set; }
		public WrapMode wrapMode { get; set; }

		public AnimationClip()
		{
			frameRate = 30f;
		}

		/// <summary>
		/// SetCurve, AddEvent and ClearCurves do nothing in this stub, so a clip never holds curves
		/// or events; in Unity they add them to the clip or remove them.
		/// </summary>
		public void SetCurve(string relativePath, System.Type type, string propertyName, AnimationCurve curve) { }
		public void AddEvent(AnimationEvent evt) { }
		public void ClearCurves() { }
	}

	public sealed class AnimationEvent
	{
		public float time;
		public string functionName;
	}

	public struct Keyframe
	{
		public float time;
		public float value;

		public Keyframe(float time, float value) { this.time = time; this.value = value; }
	}

	public sealed class AnimationCurve
	{
		public Keyframe[] keys;

		public AnimationCurve(params Keyframe[] keys) { this.keys = keys; }

		public float Evaluate(float time)
		{
			if (keys == null || keys.Length == 0) return 0f;
			if (time <= keys[0].time) return keys[0].value;
			for (int i = 1; i < keys.Length; i++)
			{
				if (time <= keys[i].time)
				{
					Keyframe a = keys[i - 1];
					Keyframe b = keys[i];
					// Interpolates in a straight line between neighbouring keys, while Unity's
					// curve follows each key's tangents, so values between keys can differ.
					return Mathf.Lerp(a.value, b.value, (time - a.time) / (b.time - a.time));
				}
			}
			return keys[keys.Length - 1].value;
		}

		public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd)
		{
			return new AnimationCurve(new Keyframe(timeStart, valueStart), new Keyframe(timeEnd, valueEnd));
		}
	}

	public sealed class AnimationState
	{
		internal AnimationState(string name, AnimationClip clip)
		{
			this.name = name;
			this.clip = clip;
			speed = 1f;
			weight = 1f;
		}

		public string name { get; set; }
		public AnimationClip clip { get; private set; }
		public bool enabled { get; set; }
		public float time { get; set; }
		public float speed { get; set; }
		public float weight { get; set; }
		public int layer { get; set; }
		public WrapMode wrapMode { get; set; }
		public AnimationBlendMode blendMode { get; set; }
		public float length { get { return clip == null ? 0f : clip.length; } }

		public float normalizedTime
		{
			get { return length > 0f ? time / length : 1f; }
			set { time = value * length; }
		}

		/// <summary>
		/// Mixing transforms are ignored here; in Unity they limit the state to that transform (and
		/// its children when recursive).
		/// </summary>
		public void AddMixingTransform(Transform mix) { }
		public void AddMixingTransform(Transform mix, bool recursive) { }
	}

	public sealed class Animation : Behaviour, IEnumerable, ITicking
	{
		private readonly List<AnimationState> _states = new List<AnimationState>();

		public AnimationClip clip { get; set; }
		public WrapMode wrapMode { get; set; }
		public bool playAutomatically { get; set; }
		public bool animatePhysics { get; set; }
		public AnimationCullingType cullingType { get; set; }

		public Animation()
		{
			playAutomatically = true;
		}

		public AnimationState this[string name]
		{
			get
			{
				foreach (AnimationState s in _states)
				{
					if (s.name == name)
					{
						return s;
					}
				}
				return null;
			}
		}

		public IEnumerator GetEnumerator()
		{
			return new List<AnimationState>(_states).GetEnumerator();
		}

		public bool isPlaying
		{
			get { return _states.Exists(s => s.enabled); }
		}

		public bool IsPlaying(string name)
		{
			AnimationState s = this[name];
			return s != null && s.enabled;
		}

		public void AddClip(AnimationClip clip, string newName)
		{
			RemoveClip(newName);
			_states.Add(new AnimationState(newName, clip));
		}

		/// <summary>
		/// firstFrame and lastFrame are ignored, so the whole clip is added; Unity adds only that
		/// frame range.
		/// </summary>
		public void AddClip(AnimationClip clip, string newName, int firstFrame, int lastFrame)
		{
			AddClip(clip, newName);
		}

		public void RemoveClip(string clipName)
		{
			_states.RemoveAll(s => s.name == clipName);
		}

		public void RemoveClip(AnimationClip clip)
		{
			_states.RemoveAll(s => s.clip == clip);
		}

		public AnimationClip GetClip(string name)
		{
			AnimationState s = this[name];
			return s == null ? null : s.clip;
		}

		public int GetClipCount()
		{
			return _states.Count;
		}

		private AnimationState StateFor(string name)
		{
			AnimationState s = this[name];
			if (s == null && clip != null && (name == null || name == clip.name))
			{
				s = new AnimationState(clip.name, clip);
				_states.Add(s);
			}
			return s;
		}

		public bool Play()
		{
			return clip != null && Play(clip.name);
		}

		public bool Play(string animation)
		{
			return Play(animation, PlayMode.StopSameLayer);
		}

		public bool Play(PlayMode mode)
		{
			return clip != null && Play(clip.name, mode);
		}

		public bool Play(string animation, PlayMode mode)
		{
			AnimationState s = StateFor(animation);
			if (s == null)
			{
				return false;
			}
			foreach (AnimationState other in _states)
			{
				if (other != s && (mode == PlayMode.StopAll || other.layer == s.layer))
				{
					other.enabled = false;
					other.time = 0f;
				}
			}
			s.enabled = true;
			if (s.time >= s.length && s.speed >= 0f)
			{
				s.time = 0f;
			}
			return true;
		}

		/// <summary>
		/// CrossFade plays at once with no fade, and Blend only enables the state, ignoring its
		/// target weight and fade length; Unity fades the weights over fadeLength.
		/// </summary>
		public void CrossFade(string animation) { Play(animation); }
		public void CrossFade(string animation, float fadeLength) { Play(animation); }
		public void CrossFade(string animation, float fadeLength, PlayMode mode) { Play(animation, mode); }
		public void Blend(string animation) { AnimationState s = StateFor(animation); if (s != null) s.enabled = true; }
		public void Blend(string animation, float targetWeight) { Blend(animation); }
		public void Blend(string animation, float targetWeight, float fadeLength) { Blend(animation); }
		/// <summary>
		/// The queued forms start the animation now and return the existing state, while Unity
		/// waits for the other animations to finish first.
		/// </summary>
		public AnimationState PlayQueued(string animation) { Play(animation); return this[animation]; }
		public AnimationState PlayQueued(string animation, QueueMode queue) { Play(animation); return this[animation]; }
		public AnimationState CrossFadeQueued(string animation) { Play(animation); return this[animation]; }
		public AnimationState CrossFadeQueued(string animation, float fadeLength, QueueMode queue) { Play(animation); return this[animation]; }

		public void Stop()
		{
			foreach (AnimationState s in _states)
			{
				s.enabled = false;
				s.time = 0f;
			}
		}

		public void Stop(string name)
		{
			AnimationState s = this[name];
			if (s != null)
			{
				s.enabled = false;
				s.time = 0f;
			}
		}

		public void Rewind()
		{
			foreach (AnimationState s in _states)
			{
				s.time = 0f;
			}
		}

		public void Rewind(string name)
		{
			AnimationState s = this[name];
			if (s != null)
			{
				s.time = 0f;
			}
		}

		/// <summary>
		/// Sample does nothing here; Unity poses the object at the states' current times.
		/// </summary>
		public void Sample() { }

		void ITicking.Tick(float deltaTime)
		{
			if (!enabled)
			{
				return;
			}
			foreach (AnimationState s in _states)
			{
				if (!s.enabled)
				{
					continue;
				}
				s.time += deltaTime * s.speed;
				WrapMode mode = s.wrapMode != WrapMode.Default ? s.wrapMode : (wrapMode != WrapMode.Default ? wrapMode : (s.clip != null ? s.clip.wrapMode : WrapMode.Default));
				if (mode == WrapMode.Loop || mode == WrapMode.PingPong || mode == WrapMode.ClampForever)
				{
					continue;
				}
				if ((s.speed >= 0f && s.time >= s.length) || (s.speed < 0f && s.time <= 0f))
				{
					s.enabled = false;
					s.time = 0f;
				}
			}
		}
	}

	public enum AudioRolloffMode { Logarithmic = 0, Linear = 1, Custom = 2 }

	public sealed class AudioClip : Object
	{
		public float length { get; set; }
		public int samples { get { return (int)(length * frequency); } }
		/// <summary>
		/// Frequency and channels are fixed here; Unity reports the clip's own values.
		/// </summary>
		public int frequency { get { return 44100; } }
		public int channels { get { return 2; } }
		public bool isReadyToPlay { get { return true; } }
	}

	/// <summary>Plays nothing; a clip counts as playing until its length has passed, or while it loops.</summary>
	public sealed class AudioSource : Behaviour, ITicking
	{
		private float _remaining;

		public AudioSource()
		{
			volume = 1f;
			pitch = 1f;
			playOnAwake = true;
		}

		public AudioClip clip { get; set; }
		public float volume { get; set; }
		public float pitch { get; set; }
		public bool loop { get; set; }
		public bool mute { get; set; }
		public bool playOnAwake { get; set; }
		public bool isPlaying { get; private set; }
		public float time { get; set; }
		public int priority { get; set; }
		public float minDistance { get; set; }
		public float maxDistance { get; set; }
		public float panLevel { get; set; }
		public float pan { get; set; }
		public float spread { get; set; }
		public float dopplerLevel { get; set; }
		public AudioRolloffMode rolloffMode { get; set; }
		public bool ignoreListenerVolume { get; set; }
		public bool ignoreListenerPause { get; set; }
		public bool bypassEffects { get; set; }

		public void Play()
		{
			isPlaying = clip != null;
			_remaining = clip == null ? 0f : clip.length;
			time = 0f;
		}

		/// <summary>
		/// The delay is ignored and playback starts at once. PlayOneShot and PlayClipAtPoint play
		/// nothing and leave isPlaying unchanged, where Unity plays the clip.
		/// </summary>
		public void Play(ulong delay) { Play(); }
		public void Stop() { isPlaying = false; time = 0f; }
		public void Pause() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip) { }
		public void PlayOneShot(AudioClip clip, float volumeScale) { }
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) { }

		void ITicking.Tick(float deltaTime)
		{
			if (!isPlaying)
			{
				return;
			}
			time += deltaTime;
			_remaining -= deltaTime;
			if (_remaining <= 0f)
			{
				if (loop && clip != null && clip.length > 0f)
				{
					_remaining += clip.length;
					time = 0f;
				}
				else
				{
					isPlaying = false;
				}
			}
		}
	}

	public sealed class AudioListener : Behaviour
	{
		public static float volume = 1f;
		public static bool pause;
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public Vector3 normal;
		public float distance;
		public Collider collider;

		public Transform transform { get { return collider == null ? null : collider.transform; } }
		public Rigidbody rigidbody { get { return collider == null ? null : collider.attachedRigidbody; } }
	}

	public enum ForceMode { Force = 0, Impulse = 1, VelocityChange = 2, Acceleration = 5 }

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;

		public Rigidbody attachedRigidbody { get { return GetComponent<Rigidbody>(); } }

		/// <summary>The world box the collider takes; the object's scale around its position.</summary>
		public virtual Bounds bounds
		{
			get { return new Bounds(transform.position, transform.lossyScale); }
		}

		public bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit();
			float d;
			// Only a box is tested, and the normal is the reversed ray direction; Unity hits the
			// actual shape and returns the surface normal there. Mesh and capsule colliders here
			// use the base box built from the object's scale.
			if (enabled && bounds.IntersectRay(ray, out d) && d <= distance)
			{
				hitInfo.collider = this;
				hitInfo.distance = d;
				hitInfo.point = ray.GetPoint(d);
				hitInfo.normal = -ray.direction;
				return true;
			}
			return false;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		public override Bounds bounds
		{
			get { return new Bounds(transform.TransformPoint(center), Vector3.Scale(transform.lossyScale, size)); }
		}
	}

	public class SphereCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;

		public override Bounds bounds
		{
			get { return new Bounds(transform.TransformPoint(center), transform.lossyScale * radius * 2f); }
		}
	}

	public class MeshCollider : Collider
	{
		public Mesh sharedMesh;
	}

	public class CapsuleCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;
		public float height = 2f;
	}

	public sealed class Rigidbody : Component
	{
		public Vector3 velocity { get; set; }
		public Vector3 angularVelocity { get; set; }
		public bool isKinematic { get; set; }
		public bool useGravity { get; set; }
		public float mass { get; set; }
		public float drag { get; set; }

		/// <summary>
		/// AddForce does nothing in this stub, and no simulation runs, so velocity and gravity
		/// never move a body, as Unity's physics would.
		/// </summary>
		public void AddForce(Vector3 force) { }
		public void AddForce(Vector3 force, ForceMode mode) { }
		public void MovePosition(Vector3 position) { transform.position = position; }
		public void MoveRotation(Quaternion rot) { transform.rotation = rot; }
	}

	/// <summary>Rays are tested against the boxes of the enabled colliders of active objects.</summary>
	public static class Physics
	{
		public const int DefaultRaycastLayers = -5;
		public const int AllLayers = -1;
		public const int IgnoreRaycastLayer = 4;

		public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);

		public static RaycastHit[] RaycastAll(Ray ray, float distance, int layerMask)
		{
			List<RaycastHit> hits = new List<RaycastHit>();
			foreach (Object o in Object.FindObjectsOfType(typeof(Collider)))
			{
				Collider c = (Collider)o;
				RaycastHit hit;
				if ((layerMask & (1 << c.gameObject.layer)) != 0 && c.Raycast(ray, out hit, distance))
				{
					hits.Add(hit);
				}
			}
			hits.Sort((a, b) => a.distance.CompareTo(b.distance));
			return hits.ToArray();
		}

		public static RaycastHit[] RaycastAll(Ray ray) { return RaycastAll(ray, Mathf.Infinity, DefaultRaycastLayers); }
		public static RaycastHit[] RaycastAll(Ray ray, float distance) { return RaycastAll(ray, distance, DefaultRaycastLayers); }

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask)
		{
			RaycastHit[] hits = RaycastAll(ray, distance, layerMask);
			hitInfo = hits.Length > 0 ? hits[0] : new RaycastHit();
			return hits.Length > 0;
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray, out hitInfo, Mathf.Infinity, DefaultRaycastLayers); }
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance) { return Raycast(ray, out hitInfo, distance, DefaultRaycastLayers); }
		public static bool Raycast(Ray ray) { RaycastHit hit; return Raycast(ray, out hit); }
		public static bool Raycast(Ray ray, float distance) { RaycastHit hit; return Raycast(ray, out hit, distance); }
		public static bool Raycast(Ray ray, float distance, int layerMask) { RaycastHit hit; return Raycast(ray, out hit, distance, layerMask); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance, int layerMask) { return Raycast(new Ray(origin, direction), out hitInfo, distance, layerMask); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance) { return Raycast(new Ray(origin, direction), out hitInfo, distance, DefaultRaycastLayers); }
		public static bool Raycast(Vector3 origin, Vector3 direction, float distance) { RaycastHit hit; return Raycast(new Ray(origin, direction), out hit, distance, DefaultRaycastLayers); }
		public static bool Raycast(Vector3 origin, Vector3 direction, float distance, int layerMask) { RaycastHit hit; return Raycast(new Ray(origin, direction), out hit, distance, layerMask); }
	}
}
