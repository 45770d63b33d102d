using System;
using System.ComponentModel;
using BaseCommonLibrary;

namespace ZENDALOR
{
    /// <summary>
    /// Источник изменения плана полета
    /// </summary>
    [Serializable]
    public enum FlightChangedItem
    {
        /// <summary>
        /// None has the value 0, so a FlightChangedItem that has never been assigned reads as None.
        /// </summary>
        [Description("")]
        None,

        /// <summary>
        /// Изменен маршрут
        /// </summary>
        [Description("Маршрут")]
        Route,

        /// <summary>
        /// Параметры полета
        /// </summary>
        [Description("Параметры")]
        Parameters,

        /// <summary>
        /// ДЛА
        /// </summary>
        [Description("ДЛА")]
        DLA,

        /// <summary>
        /// ДЛА введен вручную
        /// </summary>
        [Description("ДЛА (Руч)")]
        ManualDLA,

        /// <summary>
        /// ДЕП
        /// </summary>
        [Description("ДЕП")]
        DEP,

        /// <summary>
        /// ДЕП введен вручную
        /// </summary>
        [Description("ДЕП (Руч)")]
        ManualDEP,

        /// <summary>
        /// АРР
        /// </summary>
        [Description("АРР")]
        ARR,

        /// <summary>
        /// АРР ввден вручную
        /// </summary>
        [Description("АРР (Руч)")]
        ManualARR,

        /// <summary>
        ///   Доклад экипажа
        /// </summary>
        [Description("Доклад экипажа")]
        CrewReport,

        /// <summary>
        /// Отмена полета
        /// </summary>
        [Description("ЦНЛ")]
        [Attachment(" отменен")]
        CNL,

        /// <summary>
        /// Запрет полета
        /// </summary>
        [Description("ППН")]
        [Attachment(" запрещен")]
        PPN,

        /// <summary>
        /// Согласования
        /// </summary>
        [Description("Согл.")]
        [Attachment("Согласование")]
        Coordination,

        /// <summary>
        /// Запросы
        /// </summary>
        [Description("ЗАП")]
        [Attachment("Запрос")]
        Request,

        /// <summary>
        /// Разрешения
        /// </summary>
        [Description("РЗШ")]
        [Attachment("Разрешение")]
        Permission,
    }
}
