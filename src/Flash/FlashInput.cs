using System;
using System.Collections.Generic;
using Flash.Controls;
using UnityEngine;

namespace Flash
{
	/// <summary>
	/// The mouse and the keys as the Flash interface sees them. Each frame the player finds the
	/// object under the pointer (hidden objects, objects with the mouse off and children of
	/// containers with MouseChildren off are passed over), raises over and out, then down, up,
	/// drop, click or double click and the wheel on it and its parents, and sends the keys to the
	/// focused object. Input tells the scene behind what the interface left for it.
	/// </summary>
	public static class FlashInput
	{
		/// <summary>
		/// The engine's input as the scene behind the interface gets it: while the pointer is over
		/// the interface the mouse buttons and axes are closed to the scene.
		/// </summary>
		public static class Input
		{
			private static UnityEngine.Event _used;

			public static Vector3 mousePosition
			{
				get { return UnityEngine.Input.mousePosition; }
			}

			/// <summary>
			/// True while the pointer is over the interface.
			/// </summary>
			public static bool Closed
			{
				get { return IsCursorOverControl; }
			}

			/// <summary>
			/// The engine event being handled: in OnGUI the pass's own event, else the one the
			/// interface handles; a used one while a shown text field takes the keys.
			/// </summary>
			public static UnityEngine.Event Event
			{
				get
				{
					Stage stage = UniFlashPlayer.MainStage;
					TextField focus = stage != null ? stage.Focus as TextField : null;
					if (focus == null || focus.TextFieldType != TextFieldType.Input || !focus.IsVisibleThroughHierarchy())
					{
						return UnityEngine.Event.current != null ? UnityEngine.Event.current : _current;
					}
					if (_used == null)
					{
						_used = new UnityEngine.Event();
						_used.type = EventType.Used;
					}
					return _used;
				}
			}

			public static bool GetMouseButton(int button)
			{
				return !Closed && UnityEngine.Input.GetMouseButton(button);
			}

			public static bool GetMouseButtonDown(int button)
			{
				return !Closed && UnityEngine.Input.GetMouseButtonDown(button);
			}

			public static bool GetMouseButtonUp(int button)
			{
				return !Closed && UnityEngine.Input.GetMouseButtonUp(button);
			}

			public static float GetAxis(string axisName)
			{
				if (Closed && axisName.StartsWith("Mouse"))
				{
					return 0f;
				}
				return UnityEngine.Input.GetAxis(axisName);
			}
		}

		private const float DoubleClickTime = 0.5f;

		private static bool _enabled = true;
		private static UnityEngine.Event _current;
		private static InteractiveObject _topmostObject;
		private static InteractiveObject _mouseFocus;
		private static List<InteractiveObject> _hovered = new List<InteractiveObject>();
		private static InteractiveObject[] _pressed = new InteractiveObject[3];
		private static InteractiveObject _lastClicked;
		private static MouseButton _lastClickedButton;
		private static float _lastClickTime;

		/// <summary>
		/// False shuts the interface off from the mouse and the keys.
		/// </summary>
		public static bool Enabled
		{
			get { return _enabled; }
			set { _enabled = value; }
		}

		/// <summary>
		/// The pointer in stage coordinates: from the top left, y downwards.
		/// </summary>
		public static Vector2 MousePosition
		{
			get
			{
				Vector3 position = UnityEngine.Input.mousePosition;
				return new Vector2(position.x, Screen.height - position.y);
			}
		}

		/// <summary>
		/// The object under the pointer that takes the mouse, or null.
		/// </summary>
		public static InteractiveObject TopmostObject
		{
			get { return _topmostObject; }
		}

		/// <summary>
		/// The object the mouse events go to: the one under the pointer, else the stage.
		/// </summary>
		public static InteractiveObject MouseFocus
		{
			get { return _mouseFocus; }
		}

		public static bool IsCursorOverControl
		{
			get { return _topmostObject != null; }
		}

		/// <summary>
		/// The engine event the interface is handling now.
		/// </summary>
		public static UnityEngine.Event CurrentEvent
		{
			get { return _current; }
		}

		internal static void Reset()
		{
			_current = null;
			_topmostObject = null;
			_mouseFocus = null;
			_hovered = new List<InteractiveObject>();
			_pressed = new InteractiveObject[3];
			_lastClicked = null;
		}

		internal static void ProcessFrame(Stage stage)
		{
			_current = MakeEvent(EventType.Layout);
			if (!_enabled)
			{
				_topmostObject = null;
				_mouseFocus = stage;
				return;
			}
			Vector2 position = MousePosition;
			_topmostObject = HitTest(stage, position);
			_mouseFocus = _topmostObject != null ? _topmostObject : stage;
			UpdateHover(_topmostObject);

			for (int button = 0; button < _pressed.Length; button++)
			{
				if (UnityEngine.Input.GetMouseButtonDown(button))
				{
					Press(stage, (MouseButton)button);
				}
				if (UnityEngine.Input.GetMouseButtonUp(button))
				{
					Release((MouseButton)button);
				}
			}

			float wheel = UnityEngine.Input.GetAxis("Mouse ScrollWheel");
			if (wheel != 0f)
			{
				_current = MakeEvent(EventType.ScrollWheel);
				Bubble(_mouseFocus, new MouseEvent(MouseButton.None, wheel), (o, e) => o.RaiseMouseWheel(e), false);
			}

			foreach (UnityEngine.Event key in KeyEvents())
			{
				_current = key;
				SendKey(stage, new Event(key));
			}
		}

		/// <summary>
		/// The object that takes the pointer at a stage point: the topmost shown one, children
		/// before their container.
		/// </summary>
		private static InteractiveObject HitTest(DisplayObject target, Vector2 point)
		{
			if (!target.Visible)
			{
				return null;
			}
			DisplayObjectContainer container = target as DisplayObjectContainer;
			if (container != null)
			{
				for (int i = container.NumChildren - 1; i >= 0; i--)
				{
					InteractiveObject hit = HitTest(container.GetChildAt(i), point);
					if (hit == null)
					{
						continue;
					}
					if (container.MouseChildren)
					{
						return hit;
					}
					if (container.MouseEnabled)
					{
						return container;
					}
				}
			}
			InteractiveObject interactive = target as InteractiveObject;
			if (interactive != null && interactive.MouseEnabled && interactive.HitsOwnArea(target.GlobalToLocal(point)))
			{
				return interactive;
			}
			return null;
		}

		/// <summary>
		/// Out for the objects the pointer left, innermost first; over for those it entered,
		/// outermost first.
		/// </summary>
		private static void UpdateHover(InteractiveObject target)
		{
			List<InteractiveObject> chain = new List<InteractiveObject>();
			for (DisplayObject current = target; current != null && !(current is Stage); current = current.Parent)
			{
				InteractiveObject interactive = current as InteractiveObject;
				if (interactive != null)
				{
					chain.Add(interactive);
				}
			}
			List<InteractiveObject> leftObjects = _hovered.FindAll(o => !chain.Contains(o));
			// The pointer is off every object it left before the first of them hears of it, so an
			// out handler that asks whether it is still over a parent gets this frame's answer.
			foreach (InteractiveObject left in leftObjects)
			{
				left.ClearMouseOver();
			}
			foreach (InteractiveObject left in leftObjects)
			{
				left.SetMouseOver(false, new MouseEvent(MouseButton.None, 0f));
			}
			for (int i = chain.Count - 1; i >= 0; i--)
			{
				if (!_hovered.Contains(chain[i]))
				{
					chain[i].SetMouseOver(true, new MouseEvent(MouseButton.None, 0f));
				}
			}
			_hovered = chain;
		}

		private static void Press(Stage stage, MouseButton button)
		{
			_current = MakeEvent(EventType.MouseDown);
			_current.button = (int)button;
			_pressed[(int)button] = _mouseFocus;
			if (button == MouseButton.Left)
			{
				TextField field = _topmostObject as TextField;
				if (field != null && field.TextFieldType == TextFieldType.Input)
				{
					stage.Focus = field;
				}
				else if (stage.Focus is TextField)
				{
					stage.Focus = null;
				}
			}
			Bubble(_mouseFocus, new MouseEvent(button, 0f), (o, e) => o.RaiseMouseDown(e), true);
		}

		private static void Release(MouseButton button)
		{
			_current = MakeEvent(EventType.MouseUp);
			_current.button = (int)button;
			InteractiveObject pressed = _pressed[(int)button];
			_pressed[(int)button] = null;
			Bubble(_mouseFocus, new MouseEvent(button, 0f), (o, e) => o.RaiseMouseUp(e), true);
			if (button == MouseButton.Left)
			{
				_mouseFocus.DispatchEvent(new DropEvent());
			}
			if (_mouseFocus != pressed)
			{
				return;
			}
			bool doubleClick = _mouseFocus.DoubleClickEnabled && _lastClicked == _mouseFocus && _lastClickedButton == button
				&& Time.time - _lastClickTime <= DoubleClickTime;
			if (doubleClick)
			{
				_lastClicked = null;
				Bubble(_mouseFocus, new MouseEvent(button, 0f), (o, e) => o.RaiseDoubleClick(e), true);
				return;
			}
			_lastClicked = _mouseFocus;
			_lastClickedButton = button;
			_lastClickTime = Time.time;
			Bubble(_mouseFocus, new MouseEvent(button, 0f), (o, e) => o.RaiseClick(e), true);
		}

		/// <summary>
		/// Raises a mouse event on the object and then on each parent, passing over those that
		/// take no button events when it is one, until a handler stops it.
		/// </summary>
		private static void Bubble(InteractiveObject target, MouseEvent args, Action<InteractiveObject, MouseEvent> raise, bool isButton)
		{
			for (DisplayObject current = target; current != null; current = current.Parent)
			{
				InteractiveObject interactive = current as InteractiveObject;
				if (interactive == null || (isButton && !interactive.TakesMouseButtons))
				{
					continue;
				}
				raise(interactive, args);
				if (args.IsPropagationStopped)
				{
					return;
				}
			}
		}

		/// <summary>
		/// A key goes to the focused object and its parents while it is shown; with nothing focused
		/// (or a hidden object), to each movie on the stage and then the stage.
		/// </summary>
		private static void SendKey(Stage stage, Event key)
		{
			InteractiveObject focus = stage.Focus;
			if (focus != null && focus.Stage == stage && focus.IsVisibleThroughHierarchy())
			{
				for (DisplayObject current = focus; current != null; current = current.Parent)
				{
					InteractiveObject interactive = current as InteractiveObject;
					if (interactive == null)
					{
						continue;
					}
					interactive.RaiseGetEvent(key);
					if (key.IsPropagationStopped)
					{
						return;
					}
				}
				return;
			}
			for (int i = 0; i < stage.NumChildren; i++)
			{
				InteractiveObject movie = stage.GetChildAt(i) as InteractiveObject;
				if (movie != null)
				{
					movie.RaiseGetEvent(key);
				}
			}
			stage.RaiseGetEvent(key);
		}

		/// <summary>
		/// This frame's keys as engine events: the keys pressed, the characters typed, then the
		/// keys released.
		/// </summary>
		private static List<UnityEngine.Event> KeyEvents()
		{
			List<UnityEngine.Event> result = new List<UnityEngine.Event>();
			List<KeyCode> released = new List<KeyCode>();
			foreach (KeyCode key in Enum.GetValues(typeof(KeyCode)))
			{
				if (key == KeyCode.None || key >= KeyCode.Mouse0)
				{
					continue;
				}
				if (UnityEngine.Input.GetKeyDown(key))
				{
					UnityEngine.Event down = MakeEvent(EventType.KeyDown);
					down.keyCode = key;
					result.Add(down);
				}
				if (UnityEngine.Input.GetKeyUp(key))
				{
					released.Add(key);
				}
			}
			foreach (char c in UnityEngine.Input.inputString)
			{
				// As Unity sends a typed character: its key's down event, the character, the key's up event.
				UnityEngine.Event typedKey = MakeEvent(EventType.KeyDown);
				typedKey.keyCode = (KeyCode)char.ToLowerInvariant(c);
				result.Add(typedKey);
				UnityEngine.Event typed = MakeEvent(EventType.KeyDown);
				typed.character = c;
				result.Add(typed);
				UnityEngine.Event typedUp = MakeEvent(EventType.KeyUp);
				typedUp.keyCode = typedKey.keyCode;
				result.Add(typedUp);
			}
			foreach (KeyCode key in released)
			{
				UnityEngine.Event up = MakeEvent(EventType.KeyUp);
				up.keyCode = key;
				result.Add(up);
			}
			return result;
		}

		private static UnityEngine.Event MakeEvent(EventType type)
		{
			UnityEngine.Event e = new UnityEngine.Event();
			e.type = type;
			e.mousePosition = MousePosition;
			e.shift = UnityEngine.Input.GetKey(KeyCode.LeftShift) || UnityEngine.Input.GetKey(KeyCode.RightShift);
			e.control = UnityEngine.Input.GetKey(KeyCode.LeftControl) || UnityEngine.Input.GetKey(KeyCode.RightControl);
			e.alt = UnityEngine.Input.GetKey(KeyCode.LeftAlt) || UnityEngine.Input.GetKey(KeyCode.RightAlt);
			return e;
		}
	}
}
