using System;

namespace Flash
{
	/// <summary>
	/// A display object the user can point at, click and type into. The player raises the mouse
	/// events on the object under the pointer and then on each of its parents; over and out go to
	/// every object the pointer enters or leaves, parents included.
	/// </summary>
	public class InteractiveObject : DisplayObject
	{
		private bool _mouseEnabled = true;
		private bool _doubleClickEnabled = true;
		private bool _isMouseOver;

		public event EventHandler<MouseEvent> MouseOver;
		public event EventHandler<MouseEvent> MouseOut;
		public event EventHandler<MouseEvent> MouseDown;
		public event EventHandler<MouseEvent> MouseUp;
		public event EventHandler<MouseEvent> Click;
		public event EventHandler<MouseEvent> MouseWheel;

		/// <summary>
		/// Raised when the object becomes the stage's focus, and when it stops being it.
		/// </summary>
		public event EventHandler GetFocus;
		public event EventHandler LostFocus;

		/// <summary>
		/// Key and character events while the object or one of its children has the focus.
		/// </summary>
		public event EventHandler<Event> GetEvent;

		/// <summary>
		/// False lets the pointer pass through the object to what lies beneath; its children still
		/// take the pointer unless MouseChildren is off.
		/// </summary>
		public bool MouseEnabled
		{
			get { return _mouseEnabled; }
			set { _mouseEnabled = value; }
		}

		/// <summary>
		/// When on, the second of two quick clicks is a double click instead of a click.
		/// </summary>
		public bool DoubleClickEnabled
		{
			get { return _doubleClickEnabled; }
			set { _doubleClickEnabled = value; }
		}

		/// <summary>
		/// True while the pointer is over the object or one of its children.
		/// </summary>
		public bool IsMouseOver()
		{
			return _isMouseOver;
		}

		/// <summary>
		/// Whether the object takes the mouse button events (down, up, click) at all.
		/// </summary>
		internal virtual bool TakesMouseButtons
		{
			get { return true; }
		}

		protected virtual void OnMouseOver(MouseEvent args)
		{
			if (MouseOver != null)
			{
				MouseOver(this, args);
			}
		}

		protected virtual void OnMouseOut(MouseEvent args)
		{
			if (MouseOut != null)
			{
				MouseOut(this, args);
			}
		}

		protected virtual void OnMouseDown(MouseEvent args)
		{
			if (MouseDown != null)
			{
				MouseDown(this, args);
			}
		}

		protected virtual void OnMouseUp(MouseEvent args)
		{
			if (MouseUp != null)
			{
				MouseUp(this, args);
			}
		}

		protected virtual void OnMouseClick(MouseEvent args)
		{
			if (Click != null)
			{
				Click(this, args);
			}
		}

		/// <summary>
		/// The second of two quick clicks; it replaces that click.
		/// </summary>
		protected virtual void OnMouseDoubleClick(MouseEvent args)
		{
		}

		protected virtual void OnMouseWheel(MouseEvent args)
		{
			if (MouseWheel != null)
			{
				MouseWheel(this, args);
			}
		}

		/// <summary>
		/// Handles a key or character event; the base raises GetEvent.
		/// </summary>
		protected virtual void OnGetEvent(Event e)
		{
			if (GetEvent != null)
			{
				GetEvent(this, e);
			}
		}

		internal void ClearMouseOver()
		{
			_isMouseOver = false;
		}

		internal void SetMouseOver(bool over, MouseEvent args)
		{
			_isMouseOver = over;
			if (over)
			{
				OnMouseOver(args);
			}
			else
			{
				OnMouseOut(args);
			}
		}

		internal void RaiseMouseDown(MouseEvent args)
		{
			OnMouseDown(args);
		}

		internal void RaiseMouseUp(MouseEvent args)
		{
			OnMouseUp(args);
		}

		internal void RaiseClick(MouseEvent args)
		{
			OnMouseClick(args);
		}

		internal void RaiseDoubleClick(MouseEvent args)
		{
			OnMouseDoubleClick(args);
		}

		internal void RaiseMouseWheel(MouseEvent args)
		{
			OnMouseWheel(args);
		}

		internal void RaiseGetEvent(Event e)
		{
			OnGetEvent(e);
		}

		internal virtual void RaiseFocus(bool got)
		{
			EventHandler handler = got ? GetFocus : LostFocus;
			if (handler != null)
			{
				handler(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Whether a point of the object's own space falls on its own area, children not counted.
		/// </summary>
		internal bool HitsOwnArea(UnityEngine.Vector2 local)
		{
			UnityEngine.Rect rect = HitRect();
			if (rect.width <= 0f || rect.height <= 0f)
			{
				return false;
			}
			return local.x >= rect.x && local.x <= rect.x + rect.width && local.y >= rect.y && local.y <= rect.y + rect.height;
		}

		/// <summary>
		/// The area that takes the pointer in the object's own space: the size written or, for an
		/// object without children, its bounds; a container without a size is only its children.
		/// </summary>
		internal virtual UnityEngine.Rect HitRect()
		{
			if (HasExplicitSize || !(this is DisplayObjectContainer))
			{
				return OwnRect();
			}
			return new UnityEngine.Rect();
		}
	}
}
