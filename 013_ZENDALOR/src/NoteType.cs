using System;
using System.ComponentModel;
using BaseCommonLibrary;

namespace ZENDALOR
{
    /// <summary>
    /// Виды заметок
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(EnumTypeConverter))]
    public enum NoteType
    {
        /// <summary>
        /// Безликий
        /// </summary>
        [Description("Общий")]
        [Attachment(0)]
        Default,
        /// <summary>
        /// Подпись к зоне
        /// </summary>
        [Description("Подпись к зоне")]
        [Attachment(-1)]
        ZoneCaption,
        /// <summary>
        /// Метео
        /// </summary>
        [Description("Метео")]
        [Attachment(0)]
        Meteo,
        /// <summary>
        /// Другой
        /// </summary>
        [Description("Другой")]
        [Attachment(-1)]
        Flight
    }
}
