using System;
using System.ComponentModel;


namespace ZENDALOR
{
    /// <summary>
    /// Состояние выполнения полета
    /// </summary>
    [Serializable]
    public enum FlightExecuteState
    {
        /// <summary>
        /// Недействительный полет
        /// </summary>
        [Description("Недействительный")]
        Invalid = -1,
        /// <summary>
        /// Нормальное состояние
        /// </summary>
        [Description("OK")]
        Ok, //0
        /// <summary>
        /// Разрешено вылететь
        /// </summary>
        [Description("Разрешен")]
        Accepted, //1
        /// <summary>
        /// Произведен вылет
        /// </summary>
        [Description("Вылетел")]
        Departured, //2
        /// <summary>
        /// Выполнен
        /// </summary>
        [Description("Завершен")]
        Executed, //3
        /// <summary>
        /// Landed comes after Executed. Code that compares states as numbers will treat Landed as
        /// later than Executed.
        /// </summary>
        [Description("Стоянка")]
        Landed //4
    }
}
