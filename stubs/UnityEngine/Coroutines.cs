// Stand-in of the Unity engine: coroutines, yield instructions and message lookup by reflection.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float Seconds;

		public WaitForSeconds(float seconds)
		{
			Seconds = seconds;
		}
	}

	public sealed class WaitForEndOfFrame : YieldInstruction
	{
	}

	public sealed class WaitForFixedUpdate : YieldInstruction
	{
	}

	public class AsyncOperation : YieldInstruction
	{
		internal bool _isDone;

		public bool isDone
		{
			get { return _isDone; }
		}

		public float progress
		{
			// Only 0 or 1 here, while Unity reports fractional progress as a load goes on.
			get { return _isDone ? 1f : 0f; }
		}

		/// <summary>
		/// Ignored by the loader here; in Unity, false holds the loaded scene back from activating.
		/// </summary>
		public bool allowSceneActivation { get; set; }

		public int priority { get; set; }
	}

	/// <summary>A running coroutine: a stack of enumerators and what the top one waits for.</summary>
	public sealed class Coroutine : YieldInstruction
	{
		internal readonly MonoBehaviour Owner;
		internal readonly IEnumerator Routine;
		internal string MethodName;
		internal bool Done;
		private readonly Stack<IEnumerator> _stack = new Stack<IEnumerator>();
		private object _waitFor;
		private float _resumeTime;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Owner = owner;
			Routine = routine;
			_stack.Push(routine);
		}

		internal void Stop()
		{
			Done = true;
			Owner._coroutines.Remove(this);
		}

		/// <summary>True when the coroutine waits for the given phase and may go on.</summary>
		internal bool Ready(EngineLoop.Phase phase)
		{
			if (Done)
			{
				return false;
			}
			if (_waitFor == null)
			{
				return phase == EngineLoop.Phase.Update;
			}
			if (_waitFor is WaitForSeconds)
			{
				return phase == EngineLoop.Phase.Update && Time.time >= _resumeTime;
			}
			if (_waitFor is WaitForEndOfFrame)
			{
				return phase == EngineLoop.Phase.EndOfFrame;
			}
			if (_waitFor is WaitForFixedUpdate)
			{
				return phase == EngineLoop.Phase.FixedUpdate;
			}
			if (_waitFor is AsyncOperation)
			{
				return phase == EngineLoop.Phase.Update && ((AsyncOperation)_waitFor).isDone;
			}
			if (_waitFor is Coroutine)
			{
				return phase == EngineLoop.Phase.Update && ((Coroutine)_waitFor).Done;
			}
			return phase == EngineLoop.Phase.Update;
		}

		/// <summary>Runs the coroutine on to its next yield.</summary>
		internal void Step()
		{
			while (!Done)
			{
				IEnumerator top = _stack.Peek();
				bool more;
				try
				{
					more = top.MoveNext();
				}
				catch (Exception e)
				{
					Debug.LogException(e);
					Stop();
					return;
				}
				if (!more)
				{
					_stack.Pop();
					if (_stack.Count == 0)
					{
						Stop();
						return;
					}
					continue;
				}
				object current = top.Current;
				if (current is IEnumerator)
				{
					_stack.Push((IEnumerator)current);
					continue;
				}
				_waitFor = current;
				if (current is WaitForSeconds)
				{
					_resumeTime = Time.time + ((WaitForSeconds)current).Seconds;
				}
				return;
			}
		}
	}

	/// <summary>Finds and calls the engine messages (Awake, Update, …) of a behaviour, public or private.</summary>
	internal static class Messages
	{
		private static readonly Dictionary<Type, Dictionary<string, MethodInfo>> _cache = new Dictionary<Type, Dictionary<string, MethodInfo>>();

		internal static MethodInfo Find(Type type, string name)
		{
			Dictionary<string, MethodInfo> methods;
			if (!_cache.TryGetValue(type, out methods))
			{
				methods = new Dictionary<string, MethodInfo>();
				_cache[type] = methods;
			}
			MethodInfo method;
			if (!methods.TryGetValue(name, out method))
			{
				for (Type t = type; t != null && t != typeof(MonoBehaviour) && method == null; t = t.BaseType)
				{
					foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if (m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethodDefinition)
						{
							method = m;
							break;
						}
					}
				}
				methods[name] = method;
			}
			return method;
		}

		/// <summary>Calls the message; a coroutine message is started. Exceptions are logged as Unity does.</summary>
		internal static bool Send(MonoBehaviour mb, string name, object arg)
		{
			MethodInfo method = Find(mb.GetType(), name);
			if (method == null)
			{
				return false;
			}
			object result;
			try
			{
				result = method.Invoke(mb, method.GetParameters().Length == 0 ? null : new object[] { arg });
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException);
				return true;
			}
			if (result is IEnumerator)
			{
				// Any message that returns an IEnumerator starts as a coroutine here, Awake and
				// Update too, while Unity runs only some messages, such as Start, as coroutines.
				mb.StartCoroutine((IEnumerator)result);
			}
			return true;
		}

		internal static void Call(MonoBehaviour mb, string name)
		{
			Send(mb, name, null);
		}

		/// <summary>Calls a method by name and hands back what it returned.</summary>
		internal static object Invoke(MonoBehaviour mb, string name, object arg)
		{
			MethodInfo method = Find(mb.GetType(), name);
			if (method == null)
			{
				Debug.LogError("Method " + name + " not found on " + mb.GetType().Name);
				return null;
			}
			try
			{
				return method.Invoke(mb, method.GetParameters().Length == 0 ? null : new object[] { arg });
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException);
				return null;
			}
		}
	}
}
