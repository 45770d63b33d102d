using System;
namespace ZENDALOR
{
    using System.ComponentModel;
    using BaseCommonLibrary;

    /// <summary>Типы объемов</summary>
    [Serializable]
    [TypeConverter(typeof(EnumTypeConverter))]
    public enum VolumeType : int
    {
        /// <summary>Объем по умолчанию</summary>
        [Description("Default")]
        [Attachment("Default")]
        Default = 0,

        /// <summary>Воздушных пространств государства</summary>
        [Description("Государство")]
        [Attachment("Государство")]
        State = 1,

        /// <summary>
        /// Explicit values keep stored numbers stable, so new members take the next free number and
        /// existing numbers are never reused. ZC, SubZC and FIR show their abbreviations as their
        /// labels.
        /// </summary>
        [Description("ЗЦ")]
        [Attachment("ЗЦ")]
        ZC = 2,

        /// <summary>ВЗЦ</summary>
        [Description("ВЗЦ")]
        [Attachment("ВЗЦ")]
        SubZC = 3,

        /// <summary>РЦ</summary>
        [Description("РЦ")]
        [Attachment("РЦ")]
        FIR = 4,

        /// <summary>Сектора</summary>
        [Description("Сектора")]
        [Attachment("Сектор")]
        Sector = 5,

        /// <summary>Подсектора</summary>
        [Description("Подсектора")]
        [Attachment("Подсектор")]
        Subsector = 6,

        /// <summary>Районы аэродрома</summary>
        [Description("Районы аэродромов")]
        [Attachment("Район аэродрома")]
        AirportSpace = 7,

        /// <summary>Запретные зоны</summary>
        [Description("Запретные зоны")]
        [Attachment("Запретная зона")]
        RestrictedZone = 8,

        ///<summary>МДП</summary>
        [Description("МДП")]
        [Attachment("МДП")]
        LCP = 9,

        /// <summary>Районы авиаработ</summary>
        [Description("Районы авиаработ")]
        [Attachment("Район авиаработ")]
        RAR = 10,

        /// <summary>Зоны опасных метеоявлений</summary>
        [Description("Зоны опасных метеоявлений")]
        [Attachment("Зона опасных метеоявлений")]
        Meteo = 11,

        /// <summary>Зоны ограничений</summary>
        [Description("Зоны ограничений")]
        [Attachment("Зона ограничений")]
        ConstraintsZone = 12,

        /// <summary>Опасные зоны</summary>
        [Description("Опасные зоны")]
        [Attachment("Опасная зона")]
        DangerousZone = 13,

        /// <summary>
        /// A cell uses the singular form as its grouping label and the plural form as its display
        /// label, like the other zone kinds.
        /// </summary>
        [Description("Ячейки метеосетки")]
        [Attachment("Ячейка метеосетки")]
        Cell = 14,

        /// <summary>
        /// Letter classes use the same text for the display and grouping labels.
        /// </summary>
        [Description("Пространство A")]
        [Attachment("Пространство A")]
        SpaceA = 15,

        /// <summary>
        /// SpaceC has exactly the same labels as AirspaceVolumeSpaceC (17). A list keyed by label
        /// cannot tell them apart, so only the number distinguishes them.
        /// </summary>
        [Description("Пространство C")]
        [Attachment("Пространство C")]
        SpaceC = 16,
        /// <summary>
        /// This has the same labels as SpaceC (16). Picking by text returns whichever of the two is
        /// found first.
        /// </summary>
        [Description("Пространство C")]
        [Attachment("Пространство C")]
        AirspaceVolumeSpaceC = 17,
        
        /// <summary>
        /// Space G has no counterpart without the AirspaceVolume prefix, unlike A and C.
        /// </summary>
        [Description("Пространство G")]
        [Attachment("Пространство G")]
        AirspaceVolumeSpaceG = 18,

        /// <summary>
        /// The abbreviation is used as-is for both labels.
        /// </summary>
        [Description("КДП МВЛ")]
        [Attachment("КДП МВЛ")]
        KDPMVL = 19,

        /// <summary>
        /// This is kept separate from State (1), which covers the airspace of a state rather than
        /// its border.
        /// </summary>
        [Description("Госграница")]
        [Attachment("Госграница")]
        StateBorderSpace = 20,

        /// <summary>
        /// Military, training and notification volumes each use one text for both the display and
        /// grouping labels.
        /// </summary>
        [Description("Зона полетов военных")]
        [Attachment("Зона полетов военных")]
        MilitarySpace = 21,

        /// <summary>
        /// The same text serves as both the display label and the grouping label.
        /// </summary>
        [Description("Тренировочная зона")]
        [Attachment("Тренировочная зона")]
        TrainingZone = 22,

        /// <summary>
        /// Numbers continue in order up to 38. The next new member should take 39.
        /// </summary>
        [Description("Оповещение")]
        [Attachment("Оповещение")]
        Notification = 23,

        ///<summary>ВР</summary>
        [Description("ВP")]
        [Attachment("ВР")]
        TempRestriction = 24,

        ///<summary>МР</summary>
        [Description("МР")]
        [Attachment("МР")]
        LocalRestriction = 25,

        ///<summary>МДП-4</summary>
        [Description("МДП-4")]
        [Attachment("МДП-4")]
        LCP4 = 26,

        ///<summary>МДП-9</summary>
        [Description("МДП-9")]
        [Attachment("МДП-9")]
        LCP9 = 27,

        ///<summary>Устаревший тип; такие объемы удаляются при загрузке карты</summary>
        [Description("ORG")]
        [Attachment("ORG")]
        ORG = 28,

        [Description("Зона АРМ")]
        [Attachment("Зона АРМ")]
        ArmZone = 29,

        [Description("Зона входа")]
        [Attachment("Зона входа")]
        Entry = 30,

        [Description("Маршрут")]
        [Attachment("Маршрут")]
        Route = 31,

        [Description("Трасса")]
        [Attachment("Трасса")]
        Airway = 32,

        [Description("Зона без донесений")]
        [Attachment("Зона без донесений")]
        NoReport = 33,

        [Description("Район препятствий")]
        [Attachment("Район препятствий")]
        ObstacleArea = 34,

        [Description("Особая зона")]
        [Attachment("Особая зона")]
        Special = 35,

        [Description("Класс пространства")]
        [Attachment("Класс пространства")]
        Classification = 36,

        [Description("Зона радиосвязи")]
        [Attachment("Зона радиосвязи")]
        Radio = 37,

        [Description("Зона радиобезопасности")]
        [Attachment("Зона радиобезопасности")]
        RadioSafety = 38

    }
}
