/*
 * Turns Unity mouse callbacks on a control into events. Entering raises MouseOverEvent, and
 * staying over longer than 0.2 s of real time raises MouseOverDelayEvent once from Update.
 * Releasing the right or left button raises MouseUpEvent, and leaving or disabling raises
 * MouseExitEvent. Most events are held back while FlashInput is disabled, the component is
 * disabled, or the cursor is over a Flash control. The class also holds an ID and tooltip, and
 * reads or changes the attached GUITexture.
 */
using Flash;
using System;
using UnityEngine;

namespace Unity.Components.DefaultUIWrappers
{
	public class UIControl : MonoBehaviour
	{
		/// <summary>
		/// Stays -1 until SetID; UIWrappersFactory assigns sequential values.
		/// </summary>
		protected int _id = -1;

		private const float OverDelay = 0.2f;
		/// <summary>
		/// Zero means no delayed-over event is pending; OnMouseEnter sets the start time and Update
		/// fires and resets it.
		/// </summary>
		private float _overStartTime = 0f;

		protected bool _isOver = false;
		/// <summary>
		/// While false, OnMouseOver keeps calling OnMouseEnter, so an entry that was blocked
		/// earlier is raised once conditions allow it.
		/// </summary>
		protected bool _isOverEventRaised = false;

		public event System.Action<UIControl> MouseOverEvent;
		public event System.Action<UIControl> MouseOverDelayEvent;
		public event System.Action<UIControl,Flash.MouseButton> MouseUpEvent;
		public event System.Action<UIControl> MouseExitEvent;

		protected string _tooltip;


		public int ID { get { return _id; }}

		public void SetID(int id)
		{
			_id = id;
		}

		public string Tooltip { get{ return _tooltip; } set { _tooltip = value; } }

		/// <summary>
		/// Sets the control up on a building in the scene: its marker shows while it is hovered.
		/// </summary>
		public void Create()
		{
			UIMarkerHighlighter.Create(this);
		}

		void OnEnable()
		{
			if(_isOver && MouseOverEvent != null)
			{
				MouseOverEvent(this);
			}
		}

		void OnDisable()
		{
			_isOver = false;
			// Exit is raised on disable even when the pointer was never over the control, so
			// listeners hide their highlight.
			if(MouseExitEvent != null)
			{
				MouseExitEvent(this);
			}
		}

		void OnMouseOver()
		{
			if (_isOver == false && FlashInput.Enabled)
			{
				_isOver = true;
			}

			if (_isOverEventRaised == false)
			{
				OnMouseEnter();
			}

            // Right is checked first, so if both buttons are released in the same frame only Right
            // is reported.
            if (UnityEngine.Input.GetMouseButtonUp(1))
                MouseClickEvent(MouseButton.Right);
            else if (UnityEngine.Input.GetMouseButtonUp(0))
                MouseClickEvent(MouseButton.Left);
        }

		private void MouseClickEvent(MouseButton mouseButton)
		{
            if (FlashInput.Enabled == false)
                return;

			if (enabled == false)
				return;

            if (FlashInput.IsCursorOverControl)
                return;

			// A click counts only while the pointer is over, Flash input is not closed, a listener
			// exists and no drag is in progress.
			if(_isOver && FlashInput.Input.Closed == false && MouseUpEvent != null && (!Lobby.Tools.Accessor.CInput.IsDragging))
			{
				MouseUpEvent(this, mouseButton);
			}
        }

		protected virtual void OnMouseExit()
		{
		    _isOver = false;
			// The timer is cleared even when the component is disabled, so no delayed event fires
			// after leaving; the raised flag and exit event are left as they are in that case.
			_overStartTime = 0;
			if (enabled == false)
				return;

		    _isOverEventRaised = false;
			if (MouseExitEvent != null)
			{
				MouseExitEvent(this);
			}
		}

		protected virtual void OnMouseEnter()
		{
            // Over a Flash control the entry is ignored entirely: no over flag, no timer.
            if (FlashInput.IsCursorOverControl)
            {
                return;
            }

            _isOver = true;
			// Real time is unaffected by Time.timeScale, so the delay still elapses while the game
			// is paused.
			_overStartTime = UnityEngine.Time.realtimeSinceStartup;

			// The timer has already started here; Update checks FlashInput.Enabled again before
			// firing.
			if (FlashInput.Enabled == false)
				return; // don't raise event if we at another UI context

			if (enabled == false)
				return;

			_isOverEventRaised = true;

			if (MouseOverEvent != null)
			{
				MouseOverEvent(this);
			}
		}

		void Update()
		{
			if (FlashInput.Enabled == false)
				return;  // don't raise event if we at another UI context

			if (enabled == false)
				return;

			// Entering at 10.0 s, an Update at 10.25 s sees 0.25 > 0.2, fires once, then clears
			// the timer.
			if (_overStartTime != 0 && (UnityEngine.Time.realtimeSinceStartup - _overStartTime) > OverDelay)
			{
				_overStartTime = 0;
				if(MouseOverDelayEvent != null)
				{
					MouseOverDelayEvent(this);
				}
			}
		}

		public UIElementConfig GetConfig()
		{
			UIElementConfig conf = new UIElementConfig();
				conf.Position = transform.position;
				// Requires a GUITexture on the object, which CreateControl adds.
				conf.Inset = guiTexture.pixelInset;
			
			return conf;
		}

		public void ChangeTexture(Texture2D texture)
		{
			guiTexture.texture = texture;
		}
	}
}
