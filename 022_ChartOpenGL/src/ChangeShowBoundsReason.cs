/*
 * Serializable enum naming three causes for a change of shown bounds: scroll, zoom or manual.
 */
using BaseCommonLibrary;
using System;

namespace Chart.OpenGL
{
    [Serializable]
    [System.ComponentModel.TypeConverterAttribute(typeof(BaseCommonLibrary.EnumTypeConverter))]
    public enum ChangeShowBoundsReason
    {
        Scroll = 0,
        Zoom = 1,
        Manual = 2
    }
}
