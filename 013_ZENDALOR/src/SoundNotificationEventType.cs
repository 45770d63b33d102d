using System;
using System.ComponentModel;
using BaseCommonLibrary;

namespace ZENDALOR
{
    /// <summary>
    /// Вид событий, по которым можно осуществить звуковое оповещение
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(EnumTypeConverter))]
    public enum SoundNotificationEventType
    {
        /// <summary>
        /// Обработка срочной телеграммы
        /// </summary>
        [Description("Обработка срочной телеграммы")]
        [Attachment("UrgentTelegram.wav")]
        UrgentTelegram,
        /// <summary>
        /// Обработка литерного рейса
        /// </summary>
        [Description("Обработка литерного рейса")]
        [Attachment("ImportantFlight.wav")]
        ImportantFlight,
        /// <summary>
        /// Пропущенный доклад
        /// </summary>
        [Description("Пропущенный доклад")]
        [Attachment("MissingReport.wav")]
        MissingReport
    }
}
