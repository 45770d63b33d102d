/*
 * Lists the kinds of airspace volume as an int-backed enum whose members carry explicit numbers
 * from 0 through 69 with no gaps, so the written number, not the position in the list, fixes what
 * each member means. Each member has two Russian text labels, Description and Attachment, and the
 * type carries the EnumTypeConverter from BaseCommonLibrary. For Sector, Subsector, AirportSpace,
 * RestrictedZone, RAR, Meteo, ConstraintsZone, DangerousZone and Cell, Description holds a plural
 * group name and Attachment the singular form; for the other members the two texts read the same.
 * Because the type is Serializable, renumbering a member changes what previously saved values turn
 * into.
 */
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
        /// ZC is 2. Here and below, member names and labels use abbreviations that the code does
        /// not expand, so the numeric value is the only thing that identifies a kind once it is
        /// stored.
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
        /// Cell is 14 and is the last of the members whose two labels differ in number. From SpaceA
        /// onward, Description and Attachment carry identical text.
        /// </summary>
        [Description("Ячейки метеосетки")]
        [Attachment("Ячейка метеосетки")]
        Cell = 14,

        [Description("Пространство A")]
        [Attachment("Пространство A")]
        SpaceA = 15,

        [Description("Пространство C")]
        [Attachment("Пространство C")]
        SpaceC = 16,
        /// <summary>
        /// AirspaceVolumeSpaceC is 17 and has exactly the same two labels as SpaceC at 16. A lookup
        /// by Description or Attachment text therefore cannot tell these two apart; only the name
        /// or the number can.
        /// </summary>
        [Description("Пространство C")]
        [Attachment("Пространство C")]
        AirspaceVolumeSpaceC = 17,
        
        [Description("Пространство G")]
        [Attachment("Пространство G")]
        AirspaceVolumeSpaceG = 18,

        [Description("КДП МВЛ")]
        [Attachment("КДП МВЛ")]
        KDPMVL = 19,

        [Description("Госграница")]
        [Attachment("Госграница")]
        StateBorderSpace = 20,

        [Description("Зона полетов военных")]
        [Attachment("Зона полетов военных")]
        MilitarySpace = 21,

        [Description("Тренировочная зона")]
        [Attachment("Тренировочная зона")]
        TrainingZone = 22,

        /// <summary>
        /// Numbers continue in order up to 69. The next new member should take 70.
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

        /// <summary>
        /// ArmZone is 29. Because every value is written out, keeping or dropping ORG above does
        /// not shift this number.
        /// </summary>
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
        RadioSafety = 38,

        [Description("Зона полетов в светлое время")]
        [Attachment("Зона полетов в светлое время")]
        Daylight = 39,

        [Description("ОМУ")]
        [Attachment("ОМУ")]
        OMU = 40,

        [Description("РЛЗ")]
        [Attachment("РЛЗ")]
        RLZ = 41,

        /// <summary>
        /// FRA, SID and STAR, at 42 to 44, use their abbreviation directly as both labels. FRA is
        /// written in Latin letters and the other two in Cyrillic.
        /// </summary>
        [Description("FRA")]
        [Attachment("FRA")]
        FRA = 42,

        [Description("СИД")]
        [Attachment("СИД")]
        SID = 43,

        [Description("СТАР")]
        [Attachment("СТАР")]
        STAR = 44,

        [Description("Круговая зона")]
        [Attachment("Круговая зона")]
        CircleArea = 45,

        [Description("Зона РАПП")]
        [Attachment("Зона РАПП")]
        RAPPZone = 46,

        [Description("Маркер")]
        [Attachment("Маркер")]
        Marker = 47,

        /// <summary>
        /// SectorEshelon at 48 and SectorMinEshelon at 49 are kinds of their own, separate from
        /// Sector at 5, and not sub-values of it.
        /// </summary>
        [Description("Эшелоны сектора")]
        [Attachment("Эшелоны сектора")]
        SectorEshelon = 48,

        [Description("Минимальные эшелоны сектора")]
        [Attachment("Минимальные эшелоны сектора")]
        SectorMinEshelon = 49,

        [Description("Ипподром")]
        [Attachment("Ипподром")]
        Hippodrome = 50,

        [Description("Дуга")]
        [Attachment("Дуга")]
        Arc = 51,

        /// <summary>
        /// Polygon here is 52, while VolumeShapeType.Polygon is 0. Casting an integer from one enum
        /// to the other therefore does not pair members by name.
        /// </summary>
        [Description("Многоугольник")]
        [Attachment("Многоугольник")]
        Polygon = 52,

        [Description("Угловой сектор")]
        [Attachment("Угловой сектор")]
        AngleRange = 53,

        [Description("Равнобедренный треугольник")]
        [Attachment("Равнобедренный треугольник")]
        IsosceleTriangle = 54,

        [Description("Прямоугольник")]
        [Attachment("Прямоугольник")]
        Rectangle = 55,

        [Description("Ромб")]
        [Attachment("Ромб")]
        Rhombus = 56,

        [Description("Трапеция")]
        [Attachment("Трапеция")]
        Trapezium = 57,

        [Description("Авианосная авиация")]
        [Attachment("Авианосная авиация")]
        CarrierAircraft = 58,

        [Description("Набор точек")]
        [Attachment("Набор точек")]
        MapPointSet = 59,

        [Description("Зона ожидания")]
        [Attachment("Зона ожидания")]
        HoldingArea = 60,

        [Description("Зона посадки по РСП")]
        [Attachment("Зона посадки по РСП")]
        GCA = 61,

        /// <summary>
        /// OutStream at 62 and IncomingStream at 63 are neighbouring values whose labels differ
        /// only in direction. The direction is carried by the kind itself.
        /// </summary>
        [Description("Выходящий поток")]
        [Attachment("Выходящий поток")]
        OutStream = 62,

        [Description("Входящий поток")]
        [Attachment("Входящий поток")]
        IncomingStream = 63,

        [Description("Зона ПЗПР")]
        [Attachment("Зона ПЗПР")]
        AirZonePZPR = 64,

        [Description("РЛП")]
        [Attachment("РЛП")]
        RLP = 65,

        [Description("ATZ/CTR")]
        [Attachment("ATZ/CTR")]
        ATZCZ = 66,

        /// <summary>
        /// RAPPZone_TopLimited at 67 is a value separate from RAPPZone at 46, with its own longer
        /// label, rather than a variant flag on that member.
        /// </summary>
        [Description("Зона РАПП с ограничением сверху")]
        [Attachment("Зона РАПП с ограничением сверху")]
        RAPPZone_TopLimited = 67,

        /// <summary>
        /// FlightRoute_SID at 68 and FlightRoute_STAR at 69 have labels different from SID at 43
        /// and STAR at 44, so text lookups keep the route kinds and the plain kinds apart.
        /// </summary>
        [Description("Маршрут СИД")]
        [Attachment("Маршрут СИД")]
        FlightRoute_SID = 68,

        /// <summary>
        /// FlightRoute_STAR ends the list at 69. An integer above that, once cast, is still a legal
        /// VolumeType value in C#, but it matches no member and has neither label.
        /// </summary>
        [Description("Маршрут СТАР")]
        [Attachment("Маршрут СТАР")]
        FlightRoute_STAR = 69


    }
}
