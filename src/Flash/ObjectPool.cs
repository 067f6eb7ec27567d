using System;
using System.Collections.Generic;

namespace Flash
{
	/// <summary>
	/// Reuses objects: GetNew hands out a released one before making a new one with the factory.
	/// Showing and hiding the objects is left to the caller.
	/// </summary>
	public class ObjectPool<T>
	{
		private readonly Func<T> _factory;
		private readonly List<T> _activeItems = new List<T>();
		private readonly Stack<T> _freeItems = new Stack<T>();

		public ObjectPool(Func<T> factory)
		{
			_factory = factory;
		}

		/// <summary>
		/// The objects handed out and not released, in the order they were handed out or sorted.
		/// </summary>
		public IEnumerable<T> ActiveItems
		{
			get { return _activeItems.AsReadOnly(); }
		}

		public int ActiveItemsCount
		{
			get { return _activeItems.Count; }
		}

		public T GetNew()
		{
			T item = _freeItems.Count > 0 ? _freeItems.Pop() : _factory();
			_activeItems.Add(item);
			return item;
		}

		public void ReleaseObject(T item)
		{
			if (_activeItems.Remove(item))
			{
				_freeItems.Push(item);
			}
		}

		public void ClearAllActiveItems()
		{
			ClearAllActiveItems(item => { }, item => true);
		}

		/// <summary>
		/// Releases every active object, passing each to the clearing action first.
		/// </summary>
		public void ClearAllActiveItems(Action<T> clear)
		{
			ClearAllActiveItems(clear, item => true);
		}

		/// <summary>
		/// Releases the active objects that match, passing each to the clearing action first.
		/// </summary>
		public void ClearAllActiveItems(Action<T> clear, Func<T, bool> match)
		{
			foreach (T item in _activeItems.ToArray())
			{
				if (match(item))
				{
					clear(item);
					ReleaseObject(item);
				}
			}
		}

		public void SortActiveItems(Comparison<T> comparison)
		{
			_activeItems.Sort(comparison);
		}
	}
}
