using System;

namespace CydeRa.Log
{
    /// <summary>
    /// Message levels, from the least to the most severe; a listener's filter is a set of them.
    /// Text is plain output with no severity.
    /// </summary>
    [Flags]
    public enum Level
    {
        Debug = 1,
        Info = 2,
        Warning = 4,
        Error = 8,
        Assert = 16,
        DataAssert = 32,
        Text = 64
    }
}
