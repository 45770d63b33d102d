/*
 * Three kinds N, R and C, each shown through its Description label and carrying an empty
 * Attachment.
 */
using System;
using System.ComponentModel;
using BaseCommonLibrary;

namespace ZENDALOR
{
    [Serializable]
    [TypeConverter(typeof(EnumTypeConverter))]
    public enum NotamType
    {
        [Description("N(Н)")]
        [Attachment("")]
        N,
        [Description("R(Р)")]
        [Attachment("")]
        R,
        [Description("C(Ц)")]
        [Attachment("")]
        C
    }
}
