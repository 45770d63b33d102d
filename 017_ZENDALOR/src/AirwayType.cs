/*
 * Lists the airway categories, from route classes to procedure and point groups. Each carries a
 * Russian Description and an Attachment label and is converted through EnumTypeConverter.
 */
using System;
using System.ComponentModel;
using BaseCommonLibrary;

namespace ZENDALOR
{
    /// <summary>
    /// Values run without gaps from 0 to 15. None is 9, so a zeroed field means International, not
    /// no type.
    /// </summary>
    [Serializable, TypeConverter(typeof(EnumTypeConverter))]
    public enum AirwayType
    {
        /// <summary>
        /// For the route members, Description is the plural group heading and Attachment is the
        /// singular item label.
        /// </summary>
        [Description("Международные трассы")]
        [Attachment("Международная трасса")]
        International = 0,

        [Description("Внутренние трассы")]
        [Attachment("Внутренняя трасса")]
        Inner = 1,

        /// <summary>
        /// LAL1 and LAL2 share the same Attachment text and differ only in Description, so the
        /// Attachment text alone cannot tell them apart.
        /// </summary>
        [Description("МВЛ 1")]
        [Attachment("МВЛ")]
        LAL1 = 2,

        [Description("МВЛ")]
        [Attachment("МВЛ")]
        LAL2 = 3,

        [Description("Спрямленные трассы")]
        [Attachment("Спрямленная трасса")]
        Rectifiable = 4,

        [Description("Трассы зональной навигации")]
        [Attachment("Трасса зональной навигации")]
        ZoneNavigational = 5,

        [Description("СИД")]
        [Attachment("СИД")]
        SID = 6,

        [Description("СТАР")]
        [Attachment("СТАР")]
        STAR = 7,

        [Description("RVSM")]
        [Attachment("RVSM")]
        RVSM = 8,
        [Description("Без типа")]
        [Attachment("Без типа")]
        None = 9,
        [Description("Точки снижения")]
        [Attachment("Точки снижения")]
        DownAirwayPoint = 10,
        [Description("Точки связи подхода")]
        [Attachment("Точки связи подхода")]
        ApproachCommunicationPoint = 11,
        [Description("Дополнительные нижние")]
        [Attachment("Дополнительные нижние")]
        AdditionalLowLevel = 12,
        [Description("Военные нижние")]
        [Attachment("Военные нижние")]
        MilitaryLowLevel = 13,
        [Description("Вертолетные линии")]
        [Attachment("Вертолетные линии")]
        HeliLine = 14,
        [Description("Запасные")]
        [Attachment("Запасные")]
        Backup = 15


    }
}
