using System;

namespace Flash
{
	/// <summary>
	/// An event of the display list: DispatchEvent hands it to the listeners of its target and,
	/// when it bubbles, of each parent in turn until one stops its propagation.
	/// </summary>
	public class Event : EventArgs
	{
		private readonly bool _bubbles;
		private readonly UnityEngine.Event _unityEvent;
		private bool _propagationStopped;
		private bool _immediatePropagationStopped;

		/// <summary>
		/// Listeners tell events apart by their class, so the type name is not kept.
		/// </summary>
		public Event(string type, bool bubbles)
		{
			_bubbles = bubbles;
		}

		/// <summary>
		/// A key or character event of the engine, wrapped for the focused object.
		/// </summary>
		public Event(UnityEngine.Event unityEvent)
			: this(string.Empty, false)
		{
			_unityEvent = unityEvent;
		}

		public bool Bubbles
		{
			get { return _bubbles; }
		}

		/// <summary>
		/// The engine's key event this event carries; null for events the UI raises itself.
		/// </summary>
		public UnityEngine.Event UnityEvent
		{
			get { return _unityEvent; }
		}

		/// <summary>
		/// Listeners of the parents no longer get the event; the others of the current object still do.
		/// </summary>
		public void StopPropagation()
		{
			_propagationStopped = true;
		}

		/// <summary>
		/// No further listener gets the event, not even those of the current object.
		/// </summary>
		public void StopImmediatePropagation()
		{
			_propagationStopped = true;
			_immediatePropagationStopped = true;
		}

		internal bool IsPropagationStopped
		{
			get { return _propagationStopped; }
		}

		internal bool IsImmediatePropagationStopped
		{
			get { return _immediatePropagationStopped; }
		}
	}
}
