using System;

namespace Flash
{
	/// <summary>
	/// Something typed events can be listened for on.
	/// </summary>
	public interface IEventListener
	{
		void AddEventListener<T>(Action<T> action) where T : Event;
	}
}
