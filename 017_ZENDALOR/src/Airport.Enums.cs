/*
 * Defines the lookup enums for an airport record: its kind, airspace class, usage scope and owner
 * kind. Each member carries the same Russian label twice, once in Description and once in
 * Attachment. Every enum uses EnumTypeConverter from BaseCommonLibrary, so conversion goes through
 * that converter.
 */
using System;
using System.ComponentModel;
using BaseCommonLibrary;

namespace ZENDALOR
{
    /// <summary>
    /// Values run 0 to 4, and TMA = 0 is the value that a new or zeroed field holds.
    /// </summary>
    [Serializable, TypeConverter(typeof(EnumTypeConverter))]
    public enum AirportType
    {
        [Description("Аэроузел")]
        [Attachment("Аэроузел")]
        TMA = 0,

        [Description("Аэропорт")]
        [Attachment("Аэропорт")]
        Airport = 1,

        [Description("Аэродром")]
        [Attachment("Аэродром")]
        Aerodrome = 2,

        [Description("Вертодром")]
        [Attachment("Вертодром")]
        Helipad = 3,

        [Description("Посадочные площадки")]
        [Attachment("Посадочные площадки")]
        LandingGroung = 4
    }

    /// <summary>
    /// Unknown = 0 is the default. Its Description is a bare question mark, while Attachment gives
    /// the full label.
    /// </summary>
    [Serializable, TypeConverter(typeof(EnumTypeConverter))]
    public enum AirportSpaceClass
    {
        [Description("?")]
        [Attachment("Не определено")]
        Unknown = 0,

        [Description("C")]
        [Attachment("Пространство C")]
        C = 1,

        [Description("G")]
        [Attachment("Пространство G")]
        G = 2
    }

    /// <summary>
    /// A zeroed field reads as International, not as NotDefined, which is 3.
    /// </summary>
    [Serializable, TypeConverter(typeof(EnumTypeConverter))]
    public enum AirportUsageType
    {
        [Description("Международный")]
        [Attachment("Международный")]
        International = 0,

        [Description("Внутренний")]
        [Attachment("Внутренний")]
        Inner = 1,

        [Description("МВЛ")]
        [Attachment("МВЛ")]
        Local = 2,

        [Description("Информация отсутствует")]
        [Attachment("Информация отсутствует")]
        NotDefined = 3
    }

    /// <summary>
    /// Here too a zeroed field reads as Civil, and NotDefined is 3.
    /// </summary>
    [Serializable, TypeConverter(typeof(EnumTypeConverter))]
    public enum AirportOwnerType
    {
        [Description("Гражданский")]
        [Attachment("Гражданский")]
        Civil = 0,

        [Description("Ведомственный")]
        [Attachment("Ведомственный")]
        Military = 1,

        [Description("Частный")]
        [Attachment("Частный")]
        Private = 2,

        [Description("Информация отсутствует")]
        [Attachment("Информация отсутствует")]
        NotDefined = 3
    }
}
