/*
 * Flags enum of airspace classes. A=1, C=2 and G=4 combine bitwise, so A|C is 3, and Unknown=0
 * means no bit is set.
 */
using System;
using BaseCommonLibrary;
using System.ComponentModel;

namespace ZENDALOR
{
    [Serializable]
    [System.Flags]
    [TypeConverter(typeof(EnumTypeConverter))]
    public enum FlightSpaceType
    {
        [Description("?")]
        [Attachment("Не определено")]
        Unknown = 0,

        [Description("A")]
        [Attachment("Пространство A")]
        A = 1,

        [Description("C")]
        [Attachment("Пространство C")]
        C = 2,

        [Description("G")]
        [Attachment("Пространство G")]
        G = 4
    }
}
