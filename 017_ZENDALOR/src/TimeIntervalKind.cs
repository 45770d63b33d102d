using System;
namespace ZENDALOR
{
    using System.ComponentModel;
    using BaseCommonLibrary;

    /// <summary>Тип интервала времени</summary>
    [Serializable]
    [TypeConverter(typeof(EnumTypeConverter))]
    public enum TimeIntervalKind : int
    {
        /// <summary>Объем всегда закрыт</summary>
        [Description("Всегда закрыт")]
        AlwaysClosed,

        /// <summary>Объем всегда открыт</summary>
        [Description("Всегда открыт")]
        AlwaysOpened,

        /// <summary>Ежедневное закрытие объема</summary>
        [Description("Закрывается ежедневно")]
        Daily,

        /// <summary>Закрытие объема в указанный интервал времени</summary>
        [Description("Закрывается на указанный интервал времени")]
        Once
    }
}
