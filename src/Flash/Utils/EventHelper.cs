/*
 * Each overload checks the delegate it was given for null and then calls it with the arguments.
 * Because the event's value is passed in, the check and the call use the same delegate even if
 * handlers are removed in between.
 */
using System;

namespace Flash.Utils
{
	/// <summary>
	/// Raises an event only when it has handlers, so callers need no null check.
	/// </summary>
	public static class EventHelper
	{
		public static void Invoke(Action handler)
		{
			if (handler != null)
			{
				handler();
			}
		}

		public static void Invoke<T>(Action<T> handler, T arg)
		{
			if (handler != null)
			{
				handler(arg);
			}
		}

		public static void Invoke<T1, T2>(Action<T1, T2> handler, T1 arg1, T2 arg2)
		{
			if (handler != null)
			{
				handler(arg1, arg2);
			}
		}

		public static void Invoke<T1, T2, T3>(Action<T1, T2, T3> handler, T1 arg1, T2 arg2, T3 arg3)
		{
			if (handler != null)
			{
				handler(arg1, arg2, arg3);
			}
		}

		/// <summary>
		/// Raises the handler with empty arguments.
		/// </summary>
		public static void Invoke(EventHandler handler, object sender)
		{
			// Goes to the EventHandler overload below with EventArgs.Empty.
			Invoke(handler, sender, EventArgs.Empty);
		}

		public static void Invoke(EventHandler<EventArgs> handler, object sender)
		{
			// Goes to the generic overload with T as EventArgs and EventArgs.Empty.
			Invoke(handler, sender, EventArgs.Empty);
		}

		public static void Invoke(EventHandler handler, object sender, EventArgs args)
		{
			if (handler != null)
			{
				handler(sender, args);
			}
		}

		public static void Invoke<T>(EventHandler<T> handler, object sender, T args) where T : EventArgs
		{
			if (handler != null)
			{
				handler(sender, args);
			}
		}
	}
}
