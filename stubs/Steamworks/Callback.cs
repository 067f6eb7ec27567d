// Stand-in of the Steamworks API (Steamworks.NET): the callbacks Steam sends. Steam sends none
// here; only a test's own Post delivers one.
using System.Collections.Generic;

namespace Steamworks
{
	public class Callback<T>
	{
		public delegate void DispatchDelegate(T param);

		private static readonly List<DispatchDelegate> _handlers = new List<DispatchDelegate>();

		private readonly DispatchDelegate _func;

		private Callback(DispatchDelegate func)
		{
			_func = func;
		}

		public static Callback<T> Create(DispatchDelegate func)
		{
			_handlers.Add(func);
			return new Callback<T>(func);
		}

		public void Unregister()
		{
			_handlers.Remove(_func);
		}

		/// <summary>Delivers what Steam would send; for tests only.</summary>
		public static void Post(T param)
		{
			foreach (DispatchDelegate handler in _handlers.ToArray())
			{
				handler(param);
			}
		}
	}
}
