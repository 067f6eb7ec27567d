/*
 * Flag set: Loop (2) and FromRandomPoint (4) combine to 6, and None is 0.
 */
using System;

namespace Unity.Components.SoundsManager.Core
{
    [Flags]
    public enum ClipPlayMode
    {
        None = 0,
        Loop = 0x000000002,
        FromRandomPoint = 0x000000004
    }
}
