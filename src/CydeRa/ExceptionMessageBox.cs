/*
 * Shows a message in a draggable IMGUI window with a level icon until its Close button is pressed.
 * Show builds a persistent GameObject, adds this component and calls SetContent, which stores the
 * message, level, a fresh id and a centred rect. Unity runs Start only later, so the level is
 * already set when Start picks the icon. Each OnGUI pass draws the window and raises a new box to
 * the front once. Close only clears a flag, and the next OnGUI destroys the object.
 */
using UnityEngine;
using CydeRa.Log;

namespace CydeRa
{
    public class ExceptionMessageBox : MonoBehaviour
    {
        private string _message;
        private Level _level;
        private static int _windowsCounter = 0;
        private static int _nextWindowId = 0;
        private float _width = 400;
        private float _height = 400;
        private Rect _windowRect;
        private Vector2 _messageScrollPosition = Vector2.zero;
        private Texture2D _icon;
        private bool _windowsSorted = true;
        private bool _enabled = true;
        private GUISkin _skin;
        private int _id;
        private bool _isDestroying;

        /// <summary>
        /// Only Assert, DataAssert and Error load an icon; any other level leaves _icon null.
        /// </summary>
        private void Start()
        {
            _skin = Resources.Load("CydeRa/Skin") as GUISkin;

            switch (_level)
            {
                case Level.Assert:
                    _icon = Resources.Load("CydeRa/AssertIcon") as Texture2D;
                    break;
                case Level.DataAssert:
                    _icon = Resources.Load("CydeRa/DataAssertIcon") as Texture2D;
                    break;
                case Level.Error:
                    _icon = Resources.Load("CydeRa/ErrorIcon") as Texture2D;
                    break;
            }
        }

        /// <summary>
        /// Every open box raises the shared counter, which sets a small cascade offset, so stacked
        /// boxes do not overlap exactly; each box also takes a window id that is never reused.
        /// </summary>
        public static GameObject Show(string message, Level type)
        {
            _windowsCounter++;
            GameObject go = new GameObject("MessageBox");
            go.transform.position = new Vector3(0, 0, 100 + _windowsCounter);
            UnityEngine.Object.DontDestroyOnLoad(go);
            var messageBox = go.AddComponent<ExceptionMessageBox>();
            messageBox.SetContent(message, type, _windowsCounter);

            return go;
        }
        
        private void SetContent(string message, Level level, int windowNumber)
        {
            this._message = message;
            this._level = level;
            this._id = ++_nextWindowId;
            // The window is centred, then shifted right and down by its number in pixels. Example:
            // a 1280x720 screen and box 3 give x = 640 - 200 + 3 = 443 and y = 360 - 200 + 3 =
            // 163. If the shift would push the box past the right or bottom edge, that axis falls
            // back to the plain centre.
            var x = Screen.width / 2 - _width / 2 + windowNumber;
            var y = Screen.height / 2 - _height / 2 + windowNumber;
            if (x > Screen.width - _width)
            {
                x = Screen.width / 2 - _width / 2;
            }
            if (y > Screen.height - _height)
            {
                y = Screen.height / 2 - _height / 2;
            }
            _windowRect = new Rect(x, y, _width, _height);
            _windowsSorted = false;
        }
        
        private void OnGUI()
        {
            // _isDestroying stops a later pass in the same frame from decrementing the counter
            // again, since Destroy only takes effect at the end of the frame.
            if (!_enabled && !_isDestroying)
            {
                _isDestroying = true;
                Destroy(gameObject);
                // Decrementing frees a cascade offset; window ids come from their own counter.
                _windowsCounter--;
                return;
            }
            if (_skin != null)
            {
                GUI.skin = _skin;
            }

            _windowRect = GUILayout.Window(_id, _windowRect, DrawDialog, string.Format("{0} ({1})", _level.ToString(), _id));
            if (!_windowsSorted)
            {
                GUI.BringWindowToFront(_id);
                _windowsSorted = true;
            }
            // Clearing input axes on every GUI pass keeps game input idle while a box is open.
            Input.ResetInputAxes();
        }
        
        private void DrawDialog(int windowId)
        {
            GUILayout.BeginHorizontal();
            GUILayout.Label(_icon);
            GUILayout.EndHorizontal();

            _messageScrollPosition = GUILayout.BeginScrollView(_messageScrollPosition);
            GUILayout.TextArea(_message);
            GUILayout.EndScrollView();

            if (GUILayout.Button("Close"))
            {
                _enabled = false;
            }
        }
    }
}
