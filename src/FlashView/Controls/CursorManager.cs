using System.Collections.Generic;

namespace FlashView.Controls
{
    /// <summary>
    /// A stack of cursors: the one pushed last is shown until it is popped, the arrow when the
    /// stack is empty. Nothing is drawn, so the stack is all there is.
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
            }
        }

        private readonly List<CursorType> _cursors = new List<CursorType>();

        public ICursorDescriptor Create(CursorType type)
        {
            return new Descriptor(this, type);
        }
    }
}
