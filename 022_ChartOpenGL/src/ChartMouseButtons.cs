/*
 * Flags enum of chart mouse buttons; the values are distinct powers of two, so buttons combine
 * with bitwise OR.
 */
using System;

namespace Chart.OpenGL
{
    [Serializable]
    [Flags]
    public enum ChartMouseButtons
    {
        None = 0,
        Left = 1,
        Right = 2,
        Middle = 4,
        XButton1 = 8,
        XButton2 = 16
    }
}
