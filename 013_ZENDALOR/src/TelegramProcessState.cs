/*
 * Declares two enums: where a telegram came from, and what processing did with it. Each member
 * carries a short Description label, shown through EnumTypeConverter.
 */
using System;
using BaseCommonLibrary;
using System.ComponentModel;

namespace ZENDALOR
{
    [Serializable]
    [TypeConverter(typeof(EnumTypeConverter))]
    public enum TelegramSource
    {
        [Description("?")]Unknown = 0,
        [Description("РД")]AFTN = 1,
        [Description("РВ")]Manual = 2,
        [Description("ФЛ")]File = 3,
        [Description("ЭП")]EMail = 4
    }

    [Serializable]
    [TypeConverter(typeof(EnumTypeConverter))]
    public enum TelegramProcessState
    {
        [Description("NONE")] None = 0,
        [Description("ACCEPTED")] Accepted = 1,
        [Description("IGNORED")] Ignored = 2,
        /// <summary>
        /// Ignored and AutoIgnored share the label "IGNORED", so the label alone cannot tell them
        /// apart.
        /// </summary>
        [Description("IGNORED")] AutoIgnored = 3,
        [Description("PROCESSED")] Processed = 4
    }
}
