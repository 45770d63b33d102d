using System;
using System.ComponentModel;
using BaseCommonLibrary;

namespace ZENDALOR
{
    /// <summary>
    /// Состояние доклада выполнения полёта
    /// </summary>
    [Serializable]
    public enum FlightReportingState
    {
        /// <summary>
        /// Нормальное состояние
        /// </summary>
        [Description("OK")]
        Ok,
        /// <summary>
        /// Состояние напоминания
        /// </summary>
        [Description("Предупреждение")]
        Warning,
        /// <summary>
        /// Состояние тревоги
        /// </summary>
        [Description("Тревога")]
        Alarmed,
    }
}
