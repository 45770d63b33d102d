using System;
using System.ComponentModel;
using BaseCommonLibrary;

namespace ZENDALOR
{
    /// <summary>
    /// Members 0 to 8 are numbered explicitly, and PointName, being 0, is what an unset value reads
    /// as. Description holds the Russian label of each kind. Trace, RouteName and Route are
    /// separate members, so a new kind needs a new number.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(EnumTypeConverter))]
    public enum SpecialWordType
    {
        /// <summary>
        /// Название точки
        /// </summary>
        [Description("Название точки")]
        PointName = 0,

        /// <summary>
        /// Название трассы
        /// </summary>
        [Description("Название трассы")]
        Trace = 1,

        /// <summary>
        /// Название зоны
        /// </summary>
        [Description("Название зоны")]
        ZoneName = 2,

        /// <summary>
        /// Название района
        /// </summary>
        [Description("Название района")]
        AreaName = 3,

        /// <summary>
        /// Название маршрута
        /// </summary>
        [Description("Название маршрута")]
        RouteName = 4,

        /// <summary>
        /// Название СИДа/СТАРа
        /// </summary>
        [Description("Название СИДа/СТАРа")]
        SID = 5,

        /// <summary>
        /// Зарезервированное слово
        /// </summary>
        [Description("Зарезервированное слово")]
        ReservedWord = 6,

        /// <summary>
        /// Шаблон замены
        /// </summary>
        [Description("Шаблон замены")]
        ReplacementTemplate = 7,

        /// <summary>
        /// Обозначение маршрута
        /// </summary>
        [Description("Обозначение маршрута")]
        Route = 8,
    }
}
