using System;
using System.ComponentModel;

namespace ZENDALOR
{
    /// <summary>
    /// Приоритетность полета
    /// </summary>
    [Serializable]
    public enum FlightPriority
    {
        /// <summary>
        /// Не определён (ещё не вычислен)
        /// </summary>
        [Description("?")]
        Unknown = 0,
        /// <summary>
        /// Литерный рейс
        /// </summary>
        [Description("Лит.")]
        Liter = 1,
        /// <summary>
        /// Международный регулярный рейс
        /// </summary>
        [Description("Мж.Р")]
        InternationalRepeating,
        /// <summary>
        /// Внутренний регулярный рейс
        /// </summary>
        [Description("Вн.Р")]
        InternalRepeating,
        /// <summary>
        /// Международный чартерный рейс
        /// </summary>
        [Description("Мж.Ч")]
        InternationalCharter,
        /// <summary>
        /// Внутренний чартерный рейс
        /// </summary>
        [Description("Вн.Ч")]
        InternalCharter,
        /// <summary>
        /// Рейс внутри зоны регулярный
        /// </summary>
        [Description("Зн.Р")]
        InZoneRepeating,
        /// <summary>
        /// Рейс внутри зоны чартерный
        /// </summary>
        [Description("Зн.Ч")]
        InZoneCharter,
    }
}
