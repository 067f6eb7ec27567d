/*
 * A menu that pops up above a target control with an arrow centred under it, and is never narrower
 * than the frame's designed width. SetTarget should come before SetMenuItems so that
 * CorrectPosition can place the menu. Passing null items starts a 0.1 second delay, counted per
 * Render, after which the menu hides unless the pointer is over the frame. Mouse-out and row
 * clicks hide it immediately.
 */
using System;
using Flash;
using Flash.Controls;
using System.Collections.Generic;

namespace FlashView.Controls
{
	internal class PanelContextMenu : BaseContextMenu
	{
        [Bind("contextMenuArrow")]
        private readonly Control _arrow = new Control();
        private float _startBackWidth;
        /// <summary>
        /// Close delay in seconds.
        /// </summary>
        private float _timeOutDelta = 0.1f;
	    private Control _currentTarget;
        private float _containerXOffset;
        private float _containerYOffset;
        private float _timer;

	    public PanelContextMenu()
            {
            }

			protected override void Init()
			{
	            base.Init();
                _startBackWidth = Back.Width;
                IsNeedToCentrateRows = true;
                _arrow.MouseEnabled = false;
			}

	    protected override void OnMouseOut(MouseEvent args)
	    {
	        base.OnMouseOut(args);
	        _currentTarget = null;
	        // Cancels any pending delayed close along with hiding.
	        Render -= OnRender;
	        Visible = false;
	    }

	    protected override void CorrectMenuWidth(int newWidth)
	    {
	        // Example: a designed width of 150 and requested 120 use 150.
	        base.CorrectMenuWidth(newWidth < _startBackWidth ? (int) _startBackWidth : newWidth);
	    }

	    protected override void CorrectPosition()
	    {
	        base.CorrectPosition();
	        // The menu's bottom edge sits at the container Y offset, with the arrow hanging just
	        // below the frame.
	        Y = _containerYOffset - Back.Height;
	        _arrow.Y = Back.Height;
	        _arrow.X = (Back.Width - _arrow.Width)/2;
	        if (_currentTarget != null)
	        {
	            // Centres over the target, e.g. target X 200, offset 10, target width 50, frame
	            // width 150 gives 200 + 10 - 50 = 160.
	            X = _currentTarget.X + _containerXOffset + (_currentTarget.Width - Back.Width)/2;
	        }
	    }

            public void SetMenuItems(List<ContextMenuItem> menuItems)
            {
                SetMenuItems(menuItems, null);
            }

	    public override void SetMenuItems(List<ContextMenuItem> menuItems, Action closeContextAction)
	    {
	        if (menuItems == null)
	        {
	            // A null list means close after the delay; the current rows are kept.
	            _timer = 0;
                Render += OnRender;
	            return;
            }
	        // New items cancel any pending delayed close.
	        Render -= OnRender;
	        Visible = true;
	        base.SetMenuItems(menuItems, closeContextAction);
	    }

	    private void OnRender(object sender, Event e)
	    {
	        _timer += UnityEngine.Time.deltaTime;
			if (_timer < _timeOutDelta) return;
	        // The check runs once: a menu still hovered stays open until mouse-out.
	        Render -= OnRender;
	        if (Back.IsMouseOver()) return;
	        Visible = false;
	    }

	    public void SetTarget(Control target, float containerX, float containerY)
	    {
	        _currentTarget = target;
	        _containerXOffset = containerX;
	        _containerYOffset = containerY;
	    }

	    protected override void OnRowClicked()
	    {
	        Visible = false;
	        // The delayed close is cancelled too, so it cannot act on a later opening.
	        Render -= OnRender;
	    }
	}
}
