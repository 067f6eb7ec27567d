using System.Collections.Generic;
using UnityEngine;

namespace FlashView.Controls
{
    /// <summary>
    /// A stack of cursors: the one pushed last is what the pointer shows (its texture under
    /// UI/Cursors) until it is popped, the system's arrow when the stack is empty.
    /// </summary>
    public class CursorManager : ICursorDescriptorFabric
    {
        private sealed class Descriptor : ICursorDescriptor
        {
            private readonly CursorManager _manager;
            private readonly CursorType _type;

            public Descriptor(CursorManager manager, CursorType type)
            {
                _manager = manager;
                _type = type;
            }

            public void Push()
            {
                _manager._cursors.Add(_type);
                _manager.ShowTop();
            }

            /// <summary>
            /// Takes the last push of this cursor off the stack, wherever it lies.
            /// </summary>
            public void Pop()
            {
                int index = _manager._cursors.LastIndexOf(_type);
                if (index >= 0)
                {
                    _manager._cursors.RemoveAt(index);
                }
                _manager.ShowTop();
            }
        }

        private readonly List<CursorType> _cursors = new List<CursorType>();

        public ICursorDescriptor Create(CursorType type)
        {
            return new Descriptor(this, type);
        }

        /// <summary>
        /// Gives the pointer the cursor on top, or the arrow.
        /// </summary>
        private void ShowTop()
        {
            Texture2D texture = null;
            if (_cursors.Count > 0)
            {
                texture = UnityEngine.Resources.Load("UI/Cursors/" + _cursors[_cursors.Count - 1], typeof(Texture2D)) as Texture2D;
            }
            Cursor.SetCursor(texture, Vector2.zero, CursorMode.Auto);
        }
    }
}
