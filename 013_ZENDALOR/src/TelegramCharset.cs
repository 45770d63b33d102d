/*
 * Character sets for a telegram's text. None is 3, not 0, so default(TelegramCharset) is Rus.
 */
using System;
using BaseCommonLibrary;
using System.ComponentModel;

namespace ZENDALOR
{
    [Serializable]
    [TypeConverter(typeof(EnumTypeConverter))]
    public enum TelegramCharset
    {
        [Description("Рус")]Rus = 0,
        [Description("Лат")]Lat = 1,
        [Description("Рус/Лат")]Mixed = 2,
        [Description("")]None = 3
    }
}
