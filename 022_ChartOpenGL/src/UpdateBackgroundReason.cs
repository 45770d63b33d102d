/*
 * Serializable enum with two values, Shift and Change, for background updates.
 */
using System;

namespace Chart.OpenGL
{
    [Serializable]
    public enum UpdateBackgroundReason
    {
        Shift = 0,
        Change = 1
    }
}
