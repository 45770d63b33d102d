using System;
using Coordinates;
using BaseCommonLibrary;
using System.ComponentModel;
using System.Xml.Serialization;

namespace ZENDALOR
{
    /// <summary>
    /// Уровень опастности зоны
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(EnumTypeConverter))]
    public enum SeverityLevel
    {
        /// <summary>
        /// Не опасное
        /// </summary>
        [Description("Не опасное")]
        None,
        /// <summary>
        /// Опасное
        /// </summary>
        [Description("Опасное")]
        Dangerous
    }
}
