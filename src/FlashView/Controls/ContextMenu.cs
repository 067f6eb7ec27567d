/*
 * A popup menu that opens at the mouse cursor. SetMenuItems records the cursor before layout,
 * because the base layout calls CorrectPosition, which places the menu there. The menu is pushed
 * left to fit the screen width and opened upward when it would pass the bottom edge. A mouse press
 * on the stage outside the menu hides it and calls the stored close callback; a row click only
 * hides it.
 */
using Flash;
using Flash.Controls;
using Flash.Utils;
using System.Collections.Generic;

namespace FlashView.Controls
{
	internal class ContextMenu : BaseContextMenu
	{
        private float _startMenuX;
        private float _startMenuY;
        /// <summary>
        /// True while the pointer is over the menu, so stage presses on the menu itself are
        /// ignored.
        /// </summary>
        private bool _isOver;

	    public ContextMenu()
            {
            }

			protected override void Init()
			{
	            base.Init();
                IsNeedToCentrateRows = true;
			}

	    private void OnStageClick(object sender, MouseEvent e)
	    {
	        if (_isOver)
	        {
	            return;
	        }
	        Visible = false;
	        // The stage handler is one-shot per opening; SetMenuItems subscribes it again.
	        Stage.MouseDown -= OnStageClick;
	        if (CloseContextAction != null)
	        {
	            CloseContextAction();
	        }
	    }

	    protected override void OnRowClicked()
	    {
            Visible = false;
	    }

	    protected override void OnMouseOver(MouseEvent args)
	    {
	        base.OnMouseOver(args);
	        _isOver = true;
	    }

	    protected override void OnMouseOut(MouseEvent args)
	    {
	        base.OnMouseOut(args);
	        _isOver = false;
	    }

	    public override void SetMenuItems(List<ContextMenuItem> menuItems, System.Action closeContextAction)
            {
                // Captured before the base call, because the base layout ends in CorrectPosition,
                // which reads these values.
                _startMenuX = FlashInput.MousePosition.x;
                _startMenuY = FlashInput.MousePosition.y;
                base.SetMenuItems(menuItems, closeContextAction);
                
                Stage.MouseDown += OnStageClick;
            }

            protected override void CorrectPosition()
            {
                // Example with a screen width of 800, cursor X 750 and menu width 100: X becomes
                // 700; a menu that overflows the bottom is flipped so that its bottom edge sits at
                // the cursor.
                X = _startMenuX;
                Y = _startMenuY;

                if (X + Width > UnityEngine.Screen.width)
                {
                    X = UnityEngine.Screen.width - Width;
                }

                if (Y + Height > UnityEngine.Screen.height)
                {
                    Y = Y - Height;
                }
            }
        }
}
