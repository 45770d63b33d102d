/*
 * Defines the enumerations shared by this namespace: interface languages, onboard equipment codes,
 * speed and height unit labels for route entries, distribution selectors, and diagnostic
 * severities and message kinds. The types hold no state and call nothing. They carry meaning
 * through their numeric values and, in five of the eight, through Description and Attachment
 * attributes that other code can read by reflection. Those same five name EnumTypeConverter from
 * the referenced BaseCommonLibrary as their TypeConverter, so component-model conversions of their
 * values go through that class rather than the default enum converter.
 */
using BaseCommonLibrary;
using System;
using System.ComponentModel;

// ReSharper disable once CheckNamespace
namespace ZENDALOR
{
    #region Enumerations

    //Порядок вариантов в этих перечислениях может иметь значение
    #region enum ELanguage

    [Serializable]
    public enum ELanguage
    {
        /// <summary>
        /// RU and EN hold 10 and 20 rather than 0 and 1, so default(ELanguage), an unassigned field
        /// or a cast from 0 gives a value matching neither member, and Enum.IsDefined returns false
        /// for it.
        /// </summary>
        RU = 10,
        EN = 20,
    }

    #endregion enum ELanguage

    #region enum EquipmentType

    /// <summary>
    /// Each member has an explicit value running without gaps from N = 0 to Z = 42 in declaration
    /// order, so the number follows position in this list, not the letter: E1, E2 and E3 take 6, 7
    /// and 8, which pushes F to 9. Code that stores or compares numbers depends on these exact
    /// assignments, so a new code needs a fresh unused value rather than a shift of existing ones.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(EnumTypeConverter))]
    public enum EquipmentType
    {
        /// <summary>
        /// N = 0 is also what default(EquipmentType) yields, so an equipment value that is never
        /// assigned reads as this code.
        /// </summary>
        [Description("В случае отсутствия бортовых средств связи, навигационных средств и средств захода на посадку для полета по маршруту, либо это оборудование не работает")]
        N = 0,

        [Description("Если имеются стандартные бортовые средства связи, навигационные средства или средства захода на посадку для данного маршрута полета, а также они находятся в исправном состоянии. В случае использования буквы S к стандартному оборудованию относятся радиостанция ОВЧ, VOR и ILS")]
        S = 1,

        [Description("Система посадки на основе GBAS")]
        A = 2,

        [Description("LPV (APV c SBAS)")]
        B = 3,

        [Description("LORAN C")]
        C = 4,

        [Description("DME")]
        D = 5,

        [Description("FMC WPR ACARS")]
        E1 = 6,

        [Description("D-FIS ACARS")]
        E2 = 7,

        [Description("PDC ACARS")]
        E3 = 8,

        [Description("ADF")]
        F = 9,

        /// <summary>
        /// Only G, R and Z in this enum carry an Attachment value; every other member has a
        /// Description alone. Z lists three categories separated by comma and space, so splitting
        /// it on commas leaves leading spaces on the second and third entries.
        /// </summary>
        [Attachment("NAV")]
        [Description("GNSS")]
        G = 10,

        [Description("ВЧ-радиотелефон")]
        H = 11,

        [Description("Инерциальная навигация")]
        I = 12,

        [Description("VDL режима 2 для CPDLC на основе ATN")]
        J1 = 13,

        [Description("HFDL для CPDLC на основе FANS 1/А")]
        J2 = 14,

        [Description("VDL режима А для CPDLC на основе FANS 1/А")]
        J3 = 15,

        [Description("VDL режима 2 для CPDLC на основе FANS 1/А")]
        J4 = 16,

        [Description("SATCOM (INMARSAT) для CPDLC на основе FANS 1/А")]
        J5 = 17,

        [Description("SATCOM (MТSAT) для CPDLC на основе FANS 1/А")]
        J6 = 18,

        [Description("SATCOM (Iridium) для CPDLC на основе FANS 1/А")]
        J7 = 19,

        [Description("MLS")]
        K = 20,

        [Description("ILS")]
        L = 21,

        [Description("Радиотелефонная связь (RTF) SATCOM для УВД (INMARSAT)")]
        M1 = 22,

        [Description("Радиотелефонная связь (RTF) для УВД (МТSАТ)")]
        M2 = 23,

        [Description("Радиотелефонная связь (RTF) для УВД (Iridium)")]
        M3 = 24,

        [Description("VOR")]
        O = 25,

        /// <summary>
        /// P1 through P9 share one Description text, so any lookup by description finds nine
        /// matches; they differ only by name and by the values 26 to 34.
        /// </summary>
        [Description("Зарезервировано для RСР")]
        P1 = 26,

        [Description("Зарезервировано для RСР")]
        P2 = 27,

        [Description("Зарезервировано для RСР")]
        P3 = 28,

        [Description("Зарезервировано для RСР")]
        P4 = 29,

        [Description("Зарезервировано для RСР")]
        P5 = 30,

        [Description("Зарезервировано для RСР")]
        P6 = 31,

        [Description("Зарезервировано для RСР")]
        P7 = 32,

        [Description("Зарезервировано для RСР")]
        P8 = 33,

        [Description("Зарезервировано для RСР")]
        P9 = 34,

        [Attachment("PBN")]
        [Description("Утверждено для PBN")]
        R = 35,

        [Description("TACAN")]
        T = 36,

        [Description("УВЧ-радиотелефон")]
        U = 37,

        [Description("ОВЧ-радиотелефон")]
        V = 38,

        [Description("Утверждено для RVSM")]
        W = 39,

        [Description("Утверждено для MNPS")]
        X = 40,

        [Description("ОВЧ-радиотелефон с возможностью разноса каналов 8,33 кГц")]
        Y = 41,

        [Attachment("COM, NAV, DAT")]
        [Description("Прочее бортовое оборудование или прочие возможности")]
        Z = 42
    }

    #endregion enum EquipmentType
    #region enum ERPLRoute_SpeedLabels
    /// <summary>
    /// Members take implicit values K = 0, M = 1, N = 2 and Undef = 3, so
    /// default(ERPLRoute_SpeedLabels) is K, not Undef. A field left unassigned therefore reads as
    /// kilometres per hour, and Undef has to be set explicitly.
    /// </summary>
    [Serializable]
    public enum ERPLRoute_SpeedLabels
    {
        /// <summary>
        /// Задано в километрах-в-час 
        /// </summary>
        K,
        /// <summary>
        /// Задано в числах Маха
        /// </summary>
        M,
        /// <summary>
        /// Задано в морских милях-в-час (узлах)
        /// </summary>
        N,
        /// <summary>
        /// Неопределенная единица измерения
        /// </summary>
        Undef
    }
    #endregion
    #region enum ERPLRoute_HeighLabels
    /// <summary>
    /// VFR is 4 and Undef is 5 by position, so inserting a label anywhere before them shifts both
    /// numbers.
    /// </summary>
    [Serializable]
    public enum ERPLRoute_HeighLabels
    {
        /// <summary>
        /// S, M, A and F carry no documentation here. By declaration order they take 0 to 3, which
        /// makes S the default value of this enum.
        /// </summary>
        S,
        M,
        A,
        F,
        /// <summary>
        /// Для полетов VFR
        /// </summary>
        VFR,
        /// <summary>
        /// Неопределенная единица измерения
        /// </summary>
        Undef,
    }
    #endregion
    #region enum DistributionDataType
    /// <summary>
    /// Telegrams = 0 and Guides = 1 by declaration order. Both attributes are present on each
    /// member but carry no text.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(EnumTypeConverter))]
    public enum DistributionDataType
    {
        [Attachment("")]
        [Description("")]
        Telegrams,

        [Attachment("")]
        [Description("")]
        Guides
    }
    #endregion enum DistributionDataType
    #region enum DistributionPeriod
    /// <summary>
    /// Today = 0 comes first, so an unassigned DistributionPeriod selects Today.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(EnumTypeConverter))]
    public enum DistributionPeriod
    {
        [Attachment("")]
        [Description("")]
        Today,
        [Attachment("")]
        [Description("")]
        Tomorrow
    }

    #endregion enum DistributionPeriod
    #region enum DiagnosticType
    /// <summary>
    /// Ok = 0, Warning = 1 and Error = 2 rise in that order, so a comparison of numeric values
    /// ranks Error highest, and an unassigned DiagnosticType is Ok.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(EnumTypeConverter))]
    public enum DiagnosticType
    {
        [Attachment("")]
        [Description("Ok")]
        Ok,
        [Attachment("")]
        [Description("Информация")]
        Warning,
        [Attachment("")]
        [Description("Ошибка")]
        Error
    }
    #endregion enum DiagnosticType
    #region enum DiagnosticRecordContent
    /// <summary>
    /// Values are implicit and follow declaration order from Other = 0 to NotSentInSocket = 69.
    /// Appending after the last member keeps every existing number, while inserting in the middle
    /// renumbers every member after the insertion point.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(EnumTypeConverter))]
    public enum DiagnosticRecordContent
    {
        /// <summary>
        /// Because Other is first, it is the default, so a record whose kind is never assigned
        /// reports Other.
        /// </summary>
        [Attachment("")]
        [Description("Другое")]
        Other,
        [Attachment("")]
        [Description("Неопознанная лексема")]
        UnidentifiedToken,
        [Attachment("")]
        [Description("Недопустимое значение даты")]
        IncorrectDate,
        [Attachment("")]
        [Description("Недопустимое значение времени")]
        IncorrectTime,
        [Attachment("")]
        [Description("Зона содержит лишние точки")]
        UnnecessaryPointsInZone,
        [Attachment("")]
        [Description("Отсутствует точка, указывающая центр зоны")]
        MissingCenterPointOfZone,
        [Attachment("")]
        [Description("Граница зоны должна содержать хотя бы 3 точки")]
        LessThan3PointsInZone,
        [Attachment("")]
        [Description("Отсутствует название зоны")]
        MissingZoneName,
        [Attachment("")]
        [Description("Зона не найдена")]
        ZoneNotFound,
        /// <summary>
        /// CannotBuildRoute (9) is a general route failure. CantBuildRouteStart (17) and
        /// CantBuildRouteEnd (18) name the failing end separately, so a producer choosing among
        /// them decides how specific the report is.
        /// </summary>
        [Attachment("")]
        [Description("Невозможно построить маршрут. Слишком мало точек")]
        CannotBuildRoute,
        [Attachment("")]
        [Description("Ошибка в ЕЕТ")]
        ErrorInEET,
        [Attachment("")]
        [Description("Непредвиденная ошибка при обработке рейса")]
        UnexpectedError,
        [Attachment("")]
        [Description("Точка не найдена")]
        PointNotFound,
        [Attachment("")]
        [Description("Точка входа не найдена")]
        PointInNotFound,
        [Attachment("")]
        [Description("Аэропорт не найден")]
        AirportNotFound,
        [Attachment("")]
        [Description("Маршрут не найден")]
        RouteNotFound,
        [Attachment("")]
        [Description("Невозможно определить направление движения по маршруту")]
        CantDetermineRouteDirection,
        [Attachment("")]
        [Description("Невозможно построить начало маршрута")]
        CantBuildRouteStart,
        [Attachment("")]
        [Description("Невозможно завершить маршрут")]
        CantBuildRouteEnd,
        [Attachment("")]
        [Description("Две трассы подряд")]
        TwoTracesInARow,
        [Attachment("")]
        [Description("Трасса не проходит через точку")]
        AirwayNotContaisPoint,
        [Attachment("")]
        [Description("Трасса не найдена")]
        AirwayNotFound,
        [Attachment("")]
        [Description("Трасса не может быть обработана")]
        TraceCannotProceed,
        [Attachment("")]
        [Description("Не указан номер рейса")]
        MissingFlightNumber,
        [Attachment("")]
        [Description("Не указано время вылета")]
        MissingDepartureTime,
        [Attachment("")]
        [Description("Не указана дата полета")]
        MissingDepartureDate,
        [Attachment("")]
        [Description("Не указано время прилета")]
        MissingArrivialTime,
        [Attachment("")]
        [Description("Не указан маршрут")]
        MissingRoute,
        [Attachment("")]
        [Description("Не указано время входа")]
        MissingTimeIn,
        [Attachment("")]
        [Description("Не указан тип ВС")]
        MissingAircraftType,
        [Attachment("")]
        [Description("Неизвестный тип ВС")]
        UnknownAircraftType,
        [Attachment("")]
        [Description("Некорректный ПАП")]
        IncorrectPAP,
        [Attachment("")]
        [Description("Недостаточно ПАП")]
        NotEnoughPAP,
        [Attachment("")]
        [Description("Ошибка в кооординатах")]
        CoordinateError,
        [Attachment("")]
        [Description("Ошибка загрузки плана")]
        FlightLoadError,
        [Attachment("")]
        [Description("План не найден")]
        FlightNotFound,
        /// <summary>
        /// RepeatingChangedFPL (36) concerns a repeated plan with changed parameters.
        /// RepeatingPointExcluded (41) and RepeatingPointsInRoute (42) concern repeated points
        /// inside one route, so "repeating" covers two distinct levels.
        /// </summary>
        [Attachment("")]
        [Description("Повторный ФПЛ с измененными параметрами")]
        RepeatingChangedFPL,
        [Attachment("")]
        [Description("Координаты неизвестны")]
        MissingCoordinates,
        [Attachment("")]
        [Description("ДЕП не найден")]
        MissingDEP,
        [Attachment("")]
        [Description("ДЕСТ не найден")]
        MissingDEST,
        [Attachment("")]
        [Description("Точка исключена")]
        PointExcluded,
        [Attachment("")]
        [Description("Повторяющаяся точка исключена")]
        RepeatingPointExcluded,
        [Attachment("")]
        [Description("Маршрут содержит повторяющиеся точки")]
        RepeatingPointsInRoute,
        [Attachment("")]
        [Description("Некорректная скорость")]
        WrongSpeed,
        [Attachment("")]
        [Description("Ошибка получения времени полета")]
        FlyTimeError,
        [Attachment("")]
        [Description("Аэропорт закрыт")]
        PortIsClosed,
        [Attachment("")]
        [Description("Формуляр")]
        NoteAffect,
        [Attachment("")]
        [Description("Препятствие")]
        ObstacleAffect,
        [Attachment("")]
        [Description("Вход в закрытую зону")]
        ZoneAffect,
        [Attachment("")]
        [Description("Эшелон не разрешен")]
        LevelNotPermitted,
        [Attachment("")]
        [Description("Эшелон требует согласования")]
        LevelRequiresNegotiation,
        [Attachment("")]
        [Description("Направление на участке трассы не соблюдается")]
        WrongDirection,
        [Attachment("")]
        [Description("Tрасса только для внутренних полетов")]
        AirwayForInternalFlightsOnly,
        [Attachment("")]
        [Description("ВС не утверждено для RVSM")]
        NotEquippedForRVSM,
        /// <summary>
        /// MissingCruiserSpeed (54), MissingCruiserAltitude (55) and MissingCruiserSpeedAndAltitude
        /// (56) are separate members, not flags. The enum has no Flags attribute and the values are
        /// sequential, so a bitwise OR of the first two gives 54 | 55 = 55, which is
        /// MissingCruiserAltitude, not the combined case.
        /// </summary>
        [Attachment("")]
        [Description("Крейсерская скорость не задана в поле 15")]
        MissingCruiserSpeed,
        [Attachment("")]
        [Description("Крейсерский эшелон не задан в поле 15")]
        MissingCruiserAltitude,
        [Attachment("")]
        [Description("Скорость и эшелон входа не заданы в поле 15")]
        MissingCruiserSpeedAndAltitude,
        [Attachment("")]
        [Description("Граница зоны не определена")]
        MissingZoneBorder,
        [Attachment("")]
        [Description("Дата полета уже прошла")]
        FlightOutdated,
        [Attachment("")]
        [Description("Поздняя подача ФПЛ")]
        FPLOutdated,
        /// <summary>
        /// FlightReporting, FlightEdit and RouteEdit (60 to 62) have descriptions naming an entered
        /// report and edits rather than errors, so this enum records user actions as well as
        /// faults.
        /// </summary>
        [Attachment("")]
        [Description("Ввод доклада")]
        FlightReporting,
        [Attachment("")]
        [Description("Изменение свойства плана полета")]
        FlightEdit,
        [Attachment("")]
        [Description("Изменение маршрута")]
        RouteEdit,
        /// <summary>
        /// MultipleFlightsFound (63) and ManyPointsMatchName (66) both report an ambiguous match,
        /// one for plans and one for points. FlightNotFound (35) and PointNotFound (12) cover the
        /// opposite case of no match.
        /// </summary>
        [Attachment("")]
        [Description("Телеграмме соответствует более одного плана")]
        MultipleFlightsFound,
        [Attachment("")]
        [Description("Новая точка")]
        NewPoint,
        [Attachment("")]
        [Description("Расчетное ЕТЕ не соответствует плановому")]
        CalculatedETEMismatch,
        [Attachment("")]
        [Description("Названию соответствует несколько точек")]
        ManyPointsMatchName,
        [Attachment("")]
        [Description("Участок трассы закрыт")]
        SegmentClosed,
        /// <summary>
        /// IncorrectSpeed (68) carries its rule in the description, a speed value of four digits.
        /// WrongSpeed (43) is a separate member with a general description.
        /// </summary>
        [Attachment("")]
        [Description("Некорректное обозначение скорости. Значение скорости должно состоять из 4 цифр.")]
        IncorrectSpeed,

        /// <summary>
        /// NotSentInSocket holds 69 as the last member. Its description refers to handing a
        /// telegram to a socket rather than to flight-plan content.
        /// </summary>
        [Attachment("")]
        [Description("Телеграмма не передана в сокет.")]
        NotSentInSocket
    }
    #endregion enum DiagnosticRecordContent
    #endregion

}
