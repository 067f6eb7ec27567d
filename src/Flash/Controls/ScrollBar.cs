using System;
using UnityEngine;

namespace Flash.Controls
{
	/// <summary>
	/// Scrolls an item up and down within its mask: the item moves up by the scrolled distance
	/// from where it stood when it was given. The visible height is the mask's, or the bar's own
	/// when the mask has none; the wheel over the item or the bar scrolls a line a notch.
	/// </summary>
	public class ScrollBar : Control, IScrollBar
	{
		private DisplayObject _scrollableItem;
		private float _originY;
		private float _visibleHeight;
		private float _offset;

		public ScrollBar()
		{
			MouseWheel += OnWheel;
		}

		/// <summary>
		/// The item to scroll; setting it takes its place and its mask's height afresh.
		/// </summary>
		public DisplayObject ScrollableItem
		{
			get { return _scrollableItem; }
			set
			{
				InteractiveObject old = _scrollableItem as InteractiveObject;
				if (old != null)
				{
					old.MouseWheel -= OnWheel;
				}
				_scrollableItem = value;
				_offset = 0f;
				if (value == null)
				{
					return;
				}
				_originY = value.Y;
				_visibleHeight = value.Mask.Height > 0f ? value.Mask.Height : Height;
				InteractiveObject item = value as InteractiveObject;
				if (item != null)
				{
					item.MouseWheel += OnWheel;
				}
			}
		}

		/// <summary>
		/// The distance one wheel notch scrolls.
		/// </summary>
		public int LineHeight { get; set; }

		/// <summary>
		/// True when the item is taller than what can be seen of it.
		/// </summary>
		public bool IsEnabled
		{
			get { return MaxOffset() > 0f; }
		}

		public void Update()
		{
			Apply(_offset);
		}

		public void ScrollToBegin()
		{
			Apply(0f);
		}

		/// <summary>
		/// Scrolling is immediate, animated or not.
		/// </summary>
		public void ScrollToBegin(bool animate)
		{
			Apply(0f);
		}

		/// <summary>
		/// Scrolls to the item's bottom.
		/// </summary>
		public void ScrollToEnd()
		{
			Apply(MaxOffset());
		}

		/// <summary>
		/// Scrolls by wheel notches: a positive delta goes towards the beginning.
		/// </summary>
		public void ScrollOnDelta(float delta)
		{
			Apply(_offset - delta * LineHeight);
		}

		/// <summary>
		/// Scrolls as little as needed to show the item's part from top to bottom.
		/// </summary>
		public void ScrollToCoverFragment(float top, float bottom)
		{
			float offset = _offset;
			if (bottom > offset + _visibleHeight)
			{
				offset = bottom - _visibleHeight;
			}
			if (top < offset)
			{
				offset = top;
			}
			Apply(offset);
		}

		public void EnsureVisiblePart(float y, float height)
		{
			ScrollToCoverFragment(y, y + height);
		}

		private float MaxOffset()
		{
			return _scrollableItem == null ? 0f : Mathf.Max(0f, _scrollableItem.Height - _visibleHeight);
		}

		private void Apply(float offset)
		{
			_offset = Mathf.Clamp(offset, 0f, MaxOffset());
			if (_scrollableItem != null)
			{
				_scrollableItem.Y = _originY - _offset;
			}
		}

		private void OnWheel(object sender, MouseEvent e)
		{
			ScrollOnDelta(e.Delta);
		}
	}
}
