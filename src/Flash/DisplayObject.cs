using System;
using System.Collections.Generic;
using UnityEngine;

namespace Flash
{
	/// <summary>
	/// An element of the display list: its place, size and look relative to its parent, the typed
	/// event listeners, and the binding state. Nothing is drawn; every value reads back as written.
	/// </summary>
	public class DisplayObject : IBindable, IEventListener
	{
		private sealed class Listener
		{
			public Type EventType;
			public Delegate Original;
			public Action<Event> Invoke;
		}

		private string _name = string.Empty;
		private DisplayObjectContainer _parent;
		private float _x;
		private float _y;
		private float _width;
		private float _height;
		private bool _widthSet;
		private bool _heightSet;
		private Vector3 _scale = new Vector3(1f, 1f, 1f);
		private Vector3 _rotation;
		private float _alpha = 1f;
		private bool _visible = true;
		private Rect _bounds;
		private DisplayObject _mask;
		private bool _allowInBoundsCalculation = true;
		private List<Listener> _listeners = new List<Listener>();

		private ControlNode _controlNode;
		private bool _isTakenFromParent;
		private ConstraintAttribute[] _constraints;

		/// <summary>
		/// Raised each frame while the object is on the stage and visible, after PreRender.
		/// </summary>
		public event EventHandler<Event> Render;

		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}

		public DisplayObjectContainer Parent
		{
			get { return _parent; }
		}

		/// <summary>
		/// The stage the object is shown on, or null while it is off the display list.
		/// </summary>
		public Stage Stage
		{
			get
			{
				DisplayObject current = this;
				while (current != null && !(current is Stage))
				{
					current = current._parent;
				}
				return (Stage)current;
			}
		}

		public float X
		{
			get { return _x; }
			set { _x = value; }
		}

		public float Y
		{
			get { return _y; }
			set { _y = value; }
		}

		public Vector2 Position
		{
			get { return new Vector2(_x, _y); }
			set
			{
				_x = value.x;
				_y = value.y;
			}
		}

		/// <summary>
		/// The width in the parent's space: the width written, or else that of the bounds, scaled.
		/// </summary>
		public virtual float Width
		{
			get { return _widthSet ? _width : _bounds.width * _scale.x; }
			set
			{
				_width = value;
				_widthSet = true;
			}
		}

		public virtual float Height
		{
			get { return _heightSet ? _height : _bounds.height * _scale.y; }
			set
			{
				_height = value;
				_heightSet = true;
			}
		}

		public Vector3 Scale
		{
			get { return _scale; }
			set { _scale = value; }
		}

		/// <summary>
		/// Kept as written; positions and hit tests do not turn with it.
		/// </summary>
		public Vector3 Rotation
		{
			get { return _rotation; }
			set { _rotation = value; }
		}

		public float Alpha
		{
			get { return _alpha; }
			set { _alpha = value; }
		}

		public bool Visible
		{
			get { return _visible; }
			set { _visible = value; }
		}

		public bool EnableFilters { get; set; }

		public bool EnableColorTransform { get; set; }

		public bool IgnoreParentFiltersSwitching { get; set; }

		/// <summary>
		/// False leaves the object out of its parent's bounds.
		/// </summary>
		public bool AllowInBoundsCalculation
		{
			get { return _allowInBoundsCalculation; }
			set { _allowInBoundsCalculation = value; }
		}

		/// <summary>
		/// The shape clipping the object, placed in the parent's space; until one is set, a shape of
		/// the object's own size, which clips nothing.
		/// </summary>
		public DisplayObject Mask
		{
			get
			{
				if (_mask == null)
				{
					_mask = new Shape();
					_mask._parent = _parent;
					_mask.Width = Width;
					_mask.Height = Height;
				}
				return _mask;
			}
			set { _mask = value; }
		}

		/// <summary>
		/// The bounds in the object's own space, as the last UpdateLocalBounds found them.
		/// </summary>
		public BoundingBox LocalBounds
		{
			get { return new BoundingBox(OwnRect()); }
		}

		internal bool HasExplicitSize
		{
			get { return _widthSet && _heightSet; }
		}

		ControlNode IBindable.ControlNode
		{
			get { return _controlNode; }
			set { _controlNode = value; }
		}

		bool IBindable.IsTakenFromParent
		{
			get { return _isTakenFromParent; }
			set { _isTakenFromParent = value; }
		}

		ConstraintAttribute[] IBindable.Constraints
		{
			get { return _constraints; }
			set { _constraints = value; }
		}

		/// <summary>
		/// True when the object and all its parents are visible.
		/// </summary>
		public bool IsVisibleThroughHierarchy()
		{
			for (DisplayObject current = this; current != null; current = current._parent)
			{
				if (!current.Visible)
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Turns a point of the object's own space into stage coordinates.
		/// </summary>
		public Vector2 LocalToGlobal(Vector3 point)
		{
			Vector2 result = new Vector2(point.x, point.y);
			for (DisplayObject current = this; current != null; current = current._parent)
			{
				result = new Vector2(current._x + result.x * current._scale.x, current._y + result.y * current._scale.y);
			}
			return result;
		}

		/// <summary>
		/// Turns a stage point into the object's own space.
		/// </summary>
		public Vector2 GlobalToLocal(Vector3 point)
		{
			List<DisplayObject> chain = new List<DisplayObject>();
			for (DisplayObject current = this; current != null; current = current._parent)
			{
				chain.Insert(0, current);
			}
			Vector2 result = new Vector2(point.x, point.y);
			foreach (DisplayObject current in chain)
			{
				result = new Vector2(Divide(result.x - current._x, current._scale.x), Divide(result.y - current._y, current._scale.y));
			}
			return result;
		}

		/// <summary>
		/// Measures the bounds again, the children's first.
		/// </summary>
		public virtual void UpdateLocalBounds()
		{
			_bounds = MeasureBounds();
		}

		/// <summary>
		/// Measures the bounds again, the children's first only if asked.
		/// </summary>
		public void UpdateLocalBounds(bool recursive)
		{
			if (recursive)
			{
				UpdateLocalBounds();
			}
			else
			{
				RefreshBounds();
			}
		}

		/// <summary>
		/// Measures the object's own bounds again from its children's current ones.
		/// </summary>
		internal void RefreshBounds()
		{
			_bounds = MeasureBounds();
		}

		/// <summary>
		/// Called each frame before Render while the object is shown; subclasses lay themselves out.
		/// </summary>
		public virtual void PreRender()
		{
		}

		/// <summary>
		/// Takes the object off its parent and drops its children and listeners for good.
		/// </summary>
		public virtual void Destroy()
		{
			if (_parent != null)
			{
				_parent.RemoveChild(this);
			}
			_listeners = new List<Listener>();
			Render = null;
		}

		/// <summary>
		/// Makes a bound copy of a template: the copy's own constructor runs, its bound fields get
		/// the template's current state, it joins the template's parent on top, then Init runs.
		/// </summary>
		public static T Instantiate<T>(T template) where T : DisplayObject
		{
			return (T)MovieBuilder.Clone(template);
		}

		public void AddEventListener<T>(Action<T> action) where T : Event
		{
			Listener listener = new Listener();
			listener.EventType = typeof(T);
			listener.Original = action;
			listener.Invoke = e => action((T)e);
			_listeners.Add(listener);
		}

		public void RemoveEventListener<T>(Action<T> action) where T : Event
		{
			_listeners.RemoveAll(l => l.EventType == typeof(T) && Equals(l.Original, action));
		}

		/// <summary>
		/// Hands the event to this object's listeners whose event type it is, then, when it
		/// bubbles, to those of each parent up to the stage, until a listener stops it.
		/// </summary>
		public void DispatchEvent<T>(T evt) where T : Event
		{
			for (DisplayObject current = this; current != null; current = current._parent)
			{
				current.Notify(evt);
				if (!evt.Bubbles || evt.IsPropagationStopped)
				{
					return;
				}
			}
		}

		/// <summary>
		/// Runs once the object and its bound children are bound.
		/// </summary>
		protected virtual void Init()
		{
		}

		internal void RunInit()
		{
			Init();
		}

		internal void SetParent(DisplayObjectContainer parent)
		{
			_parent = parent;
			if (_mask != null)
			{
				_mask._parent = parent;
			}
		}

		internal void RaiseRender()
		{
			if (Render != null)
			{
				Render(this, new Event(string.Empty, false));
			}
		}

		/// <summary>
		/// The bounds the object's content takes in its own space.
		/// </summary>
		protected virtual Rect MeasureBounds()
		{
			return new Rect(0f, 0f, _widthSet ? Divide(_width, _scale.x) : 0f, _heightSet ? Divide(_height, _scale.y) : 0f);
		}

		/// <summary>
		/// The rectangle the object covers in its own space: the size written, else the bounds.
		/// </summary>
		internal Rect OwnRect()
		{
			Rect rect = _bounds;
			if (_widthSet)
			{
				rect.x = 0f;
				rect.width = Divide(_width, _scale.x);
			}
			if (_heightSet)
			{
				rect.y = 0f;
				rect.height = Divide(_height, _scale.y);
			}
			return rect;
		}

		/// <summary>
		/// The rectangle the object covers in its parent's space.
		/// </summary>
		internal Rect RectInParent()
		{
			Rect own = OwnRect();
			return new Rect(_x + own.x * _scale.x, _y + own.y * _scale.y, own.width * _scale.x, own.height * _scale.y);
		}

		/// <summary>
		/// Copies the state a template passes on to its copies.
		/// </summary>
		internal virtual void CopyStateFrom(DisplayObject source)
		{
			_x = source._x;
			_y = source._y;
			_width = source._width;
			_height = source._height;
			_widthSet = source._widthSet;
			_heightSet = source._heightSet;
			_scale = source._scale;
			_rotation = source._rotation;
			_alpha = source._alpha;
			_visible = source._visible;
			_bounds = source._bounds;
			_allowInBoundsCalculation = source._allowInBoundsCalculation;
			EnableFilters = source.EnableFilters;
			EnableColorTransform = source.EnableColorTransform;
			IgnoreParentFiltersSwitching = source.IgnoreParentFiltersSwitching;
		}

		private void Notify(Event evt)
		{
			foreach (Listener listener in _listeners.ToArray())
			{
				if (listener.EventType.IsInstanceOfType(evt))
				{
					listener.Invoke(evt);
					if (evt.IsImmediatePropagationStopped)
					{
						return;
					}
				}
			}
		}

		private static float Divide(float value, float by)
		{
			return by == 0f ? 0f : value / by;
		}
	}
}
