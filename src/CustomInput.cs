/*
 * Turns the mouse and keyboard state read through Flash.FlashInput into per-frame values and
 * events that other code consumes. OnGUI forwards key presses. LateUpdate tracks the left button
 * to produce drag deltas and a drag flag, raises click and wheel events, and sets edge-scroll axes
 * in fullscreen. Block(frames) makes LateUpdate skip mouse handling for that many frames. The
 * public axis fields are rewritten on every LateUpdate, so readers see the values of the latest
 * frame.
 */
using System;
using UnityEngine;

public class CustomInput : MonoBehaviour
{
    /// <summary>
    /// Width in pixels of the screen border that triggers edge scrolling.
    /// </summary>
    private const int SCREEN_BORDER_SIZE = 3;
    [HideInInspector]
    public float Vertical;
    [HideInInspector]
    public float Horizontal;
    [HideInInspector]
    public float MouseVertical;
    /// <summary>
    /// Cursor movement in pixels since the previous frame while the left button is held, computed
    /// as previous position minus current. Moving the cursor right therefore gives a negative
    /// value.
    /// </summary>
    [HideInInspector]
    public float MouseHorizontal;

    private bool _isWheelBlocked;
    private bool _isDown;
    private bool _isDragging;
    /// <summary>
    /// Number of frames left to skip. Block adds to it in byte arithmetic, so sums past 255 wrap
    /// (250 + 10 becomes 4).
    /// </summary>
    private byte _mouseBlock;

    /// <summary>
    /// Earliest realtime at which the next wheel event may be raised.
    /// </summary>
    private float _wheelTime;
    /// <summary>
    /// Non-zero from UIControlSetBusy until the next LateUpdate that passes the focus and block
    /// checks.
    /// </summary>
    private float _lastClickTime;

    private int _lastWidth;
    private int _lastHeight;
    private Rect _unsensitiveScreenRect;

    /// <summary>
    /// Cursor position on the previous frame while the button is held. It is used for the per-frame
    /// delta.
    /// </summary>
    private Vector2 _downPosition = Vector2.zero;
    /// <summary>
    /// Position where the current press began. It is used to decide when the press becomes a drag.
    /// </summary>
    private Vector2 _pressPosition = Vector2.zero;
    /// <summary>
    /// A press turns into a drag once the cursor moves more than this many pixels from
    /// _pressPosition.
    /// </summary>
    private float _dragNDropOffset = 5;

    public event Action<KeyCode> KeyDownEvent;
    public event Action<KeyCode> KeyUpEvent;

    public event Action<Vector3> RightMouseButtonDownEvent;
    public event Action<Vector3> LeftMouseButtonDownEvent;
    public event Action<Vector3> SingleLeftMouseButtonDownEvent;
    public event Action<float> MouseWheelScrolledEvent;

    public bool BlockWheel
    {
        get { return _isWheelBlocked; }
        set { _isWheelBlocked = value; }
    }

    /// <summary>
    /// Frames add up across calls instead of replacing the current count.
    /// </summary>
    public void Block(byte frames)
    {
        _mouseBlock += frames;
    }

    public void Reset()
    {
        _isDown = false;
    }

    private void OnGUI()
    {
        // Reads the current GUI event from FlashInput and returns early when there is none.
        Event currentEvent = Flash.FlashInput.Input.Event;
        if (currentEvent == null)
        {
            return;
        }

        if (currentEvent.type == EventType.keyDown && KeyDownEvent != null)
        {
            KeyDownEvent(currentEvent.keyCode);
        }

        if (currentEvent.type == EventType.keyUp && KeyUpEvent != null)
        {
            KeyUpEvent(currentEvent.keyCode);
        }
    }

    public void UIControlSetBusy()
    {
        _lastClickTime = Time.realtimeSinceStartup;
    }

    public bool IsUIControlBusy
    {
        get{return _lastClickTime != 0.0f;}
    }

    public bool IsDragging
    {
        get { return _isDragging; }
    }

    public bool Focused
    {
        get 
        {
            // The bounds are inclusive, so a cursor exactly on the edge counts as focused.
            return !(Flash.FlashInput.Input.mousePosition.x < 0 ||
                     Flash.FlashInput.Input.mousePosition.x > Screen.width ||
                     Flash.FlashInput.Input.mousePosition.y < 0 ||
                     Flash.FlashInput.Input.mousePosition.y > Screen.height);
        }
    }

    private void LateUpdate()
    {
        // With the cursor outside the window the axis values are zeroed and nothing else updates,
        // so the press state keeps its last value.
        if (!Focused)
        {
            Vertical = 0;
            Horizontal = 0;
            MouseVertical = 0;
            MouseHorizontal = 0;
            return;
        }

        // Blocked frames also clear the press, so a held button is not seen as a drag once the
        // block ends.
        if (_mouseBlock > 0)
        {
            _mouseBlock--;
            _isDown = false;
            return;
        }

        // Polling the held state catches a press that GetMouseButtonDown missed, for example one
        // that began during blocked frames.
        if (Flash.FlashInput.Input.GetMouseButton(0) && !_isDown)
        {
            _isDown = true;
            _downPosition = Flash.FlashInput.Input.mousePosition;
            _pressPosition = _downPosition;
        }

        if (!Flash.FlashInput.Input.GetMouseButton(0) && _isDown)
        {
            _isDown = false;
            _downPosition = Vector2.zero;
        }

        _lastClickTime = 0f;

        float wheelY = GetMouseWheelY();

        // Wheel events are throttled to one per 0.5 s. While the wheel is blocked the throttle
        // time is not advanced.
        if (wheelY != 0 && Time.realtimeSinceStartup > _wheelTime)
        {
            if (!_isWheelBlocked)
            {
                _wheelTime = Time.realtimeSinceStartup + 0.5f;
                if (MouseWheelScrolledEvent != null)
                    MouseWheelScrolledEvent(wheelY);
            }
        }
        
        if (Flash.FlashInput.Input.GetMouseButtonDown(0))
        {
            _isDown = true;
            _isDragging = false;
            _downPosition = Flash.FlashInput.Input.mousePosition;
            _pressPosition = _downPosition;
        }

        // A click is raised on release only if the press never became a drag. This check must run
        // before the release code below clears _isDragging.
        if (!_isDragging && Flash.FlashInput.Input.GetMouseButtonUp(0) && SingleLeftMouseButtonDownEvent != null)
        {
            SingleLeftMouseButtonDownEvent(Flash.FlashInput.Input.mousePosition);
        }

        if(Flash.FlashInput.Input.GetMouseButtonUp(0))
        {
            _isDown = false;
            _isDragging = false;
            _downPosition = Vector2.zero;
        }

        if (Flash.FlashInput.Input.GetMouseButtonDown(1))
        {
            if(RightMouseButtonDownEvent != null)
                RightMouseButtonDownEvent(Flash.FlashInput.Input.mousePosition);
        }
        
        if (Flash.FlashInput.Input.GetMouseButtonDown(0))
        {
            if(LeftMouseButtonDownEvent != null)
                LeftMouseButtonDownEvent(Flash.FlashInput.Input.mousePosition);
        }

        // The axes are zeroed every frame, so each value reflects this frame only.
        Vertical = 0;
        Horizontal = 0;
        MouseVertical = 0;
        MouseHorizontal = 0;

        if (_isDown)
        {
            MouseHorizontal += _downPosition.x - Flash.FlashInput.Input.mousePosition.x;
            MouseVertical += _downPosition.y - Flash.FlashInput.Input.mousePosition.y;

            if (Vector2.Distance(_pressPosition, Flash.FlashInput.Input.mousePosition) > _dragNDropOffset)
            {
                _isDragging = true;
            }
        }

        // Updated even when no button is held, so the next press measures its first delta from a
        // fresh position.
        _downPosition = Flash.FlashInput.Input.mousePosition;

        if (Lobby.Configs.Config.ScreenBorderCameraScroll) 
        {
            // Edge scrolling works only without a press and only in fullscreen. The sensitive
            // rectangle is rebuilt only when the resolution changes.
            if (!_isDown && Screen.fullScreen) 
            {
                if (_lastWidth != Screen.width || _lastHeight != Screen.height) 
                {
                    _unsensitiveScreenRect = new Rect(SCREEN_BORDER_SIZE, SCREEN_BORDER_SIZE,
                                                      Screen.width - 2 * SCREEN_BORDER_SIZE, Screen.height - 2 * SCREEN_BORDER_SIZE);
                    _lastWidth = Screen.width;
                    _lastHeight = Screen.height;
                }

                Vector2 pos = new Vector2(Flash.FlashInput.Input.mousePosition.x, Flash.FlashInput.Input.mousePosition.y);

                if (!_unsensitiveScreenRect.Contains(pos)) 
                {
                    // For a 1920-wide screen the rectangle spans x 3 to 1917. A cursor at x 1919
                    // falls outside it and exceeds the width of 1914, so Horizontal becomes 1. A
                    // cursor at x 1 gives -1.
                    if (Flash.FlashInput.Input.mousePosition.x > _unsensitiveScreenRect.width) 
                    {
                        Horizontal += 1.0f;
                    }

                    if (Flash.FlashInput.Input.mousePosition.x < _unsensitiveScreenRect.x) 
                    {
                        Horizontal += -1.0f;
                    }

                    if (Flash.FlashInput.Input.mousePosition.y > _unsensitiveScreenRect.height) 
                    {
                        Vertical += 1.0f;
                    }

                    if (Flash.FlashInput.Input.mousePosition.y < _unsensitiveScreenRect.y) 
                    {
                        Vertical += -1.0f;
                    }
                }
            }
        }
    }

    /// <summary>
    /// On the macOS player the wheel is read through native code. Everywhere else it comes from the
    /// "Mouse ScrollWheel" axis via FlashInput.
    /// </summary>
    private static float GetMouseWheelY()
    {
        if (Application.platform == RuntimePlatform.OSXPlayer)
        {
            return (float)Native.NativeCode.GetMouseScrollWheelAxis();
        }
        
        return Flash.FlashInput.Input.GetAxis("Mouse ScrollWheel");
    }
}
