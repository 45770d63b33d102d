using System;
using System.ComponentModel;
using BaseCommonLibrary;

namespace ZENDALOR
{
    /// <summary>
    /// The description text is what EnumTypeConverter shows. Member order fixes the stored integer
    /// value, so new kinds should go at the end.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(EnumTypeConverter))]
    public enum FlightActivityKind
    {
        /// <summary>
        /// Трассовые полеты
        /// </summary>
        [Description("Трассовые полеты")]
        [Attachment("")]
        TraceFlight,

        /// <summary>
        /// Маршрутные полеты
        /// </summary>
        [Description("Маршрутные полеты")]
        [Attachment("")]
        EnrouteFlight,

        /// <summary>
        /// Маршрутно-трассовые полеты
        /// </summary>
        [Description("Маршрутно-трассовые полеты")]
        [Attachment("")]
        EnrouteTraceFlight,

        /// <summary>
        /// Другие виды деятельности ИВП
        /// </summary>
        [Description("Другие виды деятельности по ИВП")]
        [Attachment("")]
        Another
    }
}
