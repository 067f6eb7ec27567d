/*
 * Holds item/slot pairs. Add appends a pair, Replace keeps exactly one, and PickUp takes the first
 * pair and empties the buffer.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Unity.Components.DefaultUIWrappers
{
	public class UIBuffer
	{		
		private List<BufferElement> _currentElements;

		public UIBuffer()
		{
			_currentElements = new List<BufferElement>();
		}

		public bool isEmpty { get { return _currentElements.Count == 0; } }

		public List<BufferElement> Content { get{return _currentElements;} }

		/// <summary>
		/// Throws ArgumentOutOfRangeException when the buffer is empty; check isEmpty first.
		/// </summary>
		public BufferElement SingleContent { get{return _currentElements[0];} }

		public BufferElement PickUp()
		{
			// Also throws when empty, and when there are several elements, everything past the
			// first is discarded.
			BufferElement result = _currentElements[0];
			_currentElements.Clear();
			return result;
		}

		public void Add(int itemID, int slotID)
		{
			BufferElement e;
			e.ItemID = itemID;
			e.SlotID = slotID;

			_currentElements.Add(e);
		}

		public void Replace(int itemID, int slotID)
		{
			BufferElement e;
			e.ItemID = itemID;
			e.SlotID = slotID;
			_currentElements.Clear();
			_currentElements.Add(e);
		}

		public void Clear()
		{
			_currentElements.Clear();
		}

		public struct BufferElement
		{
			public int ItemID;
			public int SlotID;
		}
	}
}
