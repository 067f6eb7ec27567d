using System.Collections.Generic;
using UnityEngine;

namespace Flash
{
	/// <summary>
	/// A display object with children: the first child lies at the bottom, the last on top.
	/// </summary>
	public class DisplayObjectContainer : InteractiveObject
	{
		private readonly List<DisplayInstance> _children = new List<DisplayInstance>();
		private bool _mouseChildren = true;

		/// <summary>
		/// The children in drawing order, bottom first.
		/// </summary>
		public IList<DisplayInstance> Children
		{
			get { return _children.AsReadOnly(); }
		}

		public int NumChildren
		{
			get { return _children.Count; }
		}

		/// <summary>
		/// False makes the container take the pointer in place of its children.
		/// </summary>
		public bool MouseChildren
		{
			get { return _mouseChildren; }
			set { _mouseChildren = value; }
		}

		/// <summary>
		/// Puts the child on top; a child of another container leaves that one first.
		/// </summary>
		public DisplayObject AddChild(DisplayObject child)
		{
			return AddChildAt(child, IndexAfterRemoval(child, _children.Count));
		}

		public DisplayObject AddChildAt(DisplayObject child, int index)
		{
			if (child.Parent != null)
			{
				child.Parent.RemoveChild(child);
			}
			_children.Insert(index, new DisplayInstance(child));
			child.SetParent(this);
			return child;
		}

		public DisplayObject RemoveChild(DisplayObject child)
		{
			int index = GetChildIndex(child);
			if (index < 0)
			{
				return child;
			}
			_children.RemoveAt(index);
			child.SetParent(null);
			return child;
		}

		public DisplayObject GetChildAt(int index)
		{
			return _children[index].DisplayObject;
		}

		/// <summary>
		/// The first child of that name, or null.
		/// </summary>
		public DisplayObject GetChildByName(string name)
		{
			foreach (DisplayInstance instance in _children)
			{
				if (instance.DisplayObject.Name == name)
				{
					return instance.DisplayObject;
				}
			}
			return null;
		}

		/// <summary>
		/// The first child of that name if it is a T, else null.
		/// </summary>
		public T GetChildByName<T>(string name) where T : DisplayObject
		{
			return GetChildByName(name) as T;
		}

		/// <summary>
		/// The child's place from the bottom, or -1 when it is not a child.
		/// </summary>
		public int GetChildIndex(DisplayObject child)
		{
			for (int i = 0; i < _children.Count; i++)
			{
				if (_children[i].DisplayObject == child)
				{
					return i;
				}
			}
			return -1;
		}

		/// <summary>
		/// Moves a child to the given place; the last index puts it on top.
		/// </summary>
		public void SetChildIndex(DisplayObject child, int index)
		{
			int current = GetChildIndex(child);
			if (current < 0)
			{
				return;
			}
			DisplayInstance instance = _children[current];
			_children.RemoveAt(current);
			_children.Insert(Mathf.Clamp(index, 0, _children.Count), instance);
		}

		public override void UpdateLocalBounds()
		{
			foreach (DisplayInstance instance in _children)
			{
				instance.DisplayObject.UpdateLocalBounds();
			}
			base.UpdateLocalBounds();
		}

		public override void Destroy()
		{
			foreach (DisplayInstance instance in _children.ToArray())
			{
				instance.DisplayObject.Destroy();
			}
			base.Destroy();
		}

		/// <summary>
		/// The union of the children's rectangles, those left out of bounds not counted.
		/// </summary>
		protected override Rect MeasureBounds()
		{
			Rect own = base.MeasureBounds();
			bool any = HasExplicitSize;
			Rect result = own;
			foreach (DisplayInstance instance in _children)
			{
				DisplayObject child = instance.DisplayObject;
				if (!child.AllowInBoundsCalculation)
				{
					continue;
				}
				Rect rect = child.RectInParent();
				if (!any)
				{
					result = rect;
					any = true;
					continue;
				}
				result = Rect.MinMaxRect(Mathf.Min(result.xMin, rect.xMin), Mathf.Min(result.yMin, rect.yMin), Mathf.Max(result.xMax, rect.xMax), Mathf.Max(result.yMax, rect.yMax));
			}
			return result;
		}

		private int IndexAfterRemoval(DisplayObject child, int index)
		{
			return child.Parent == this ? index - 1 : index;
		}
	}
}
