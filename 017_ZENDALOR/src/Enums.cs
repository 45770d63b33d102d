/*
 * Collects shared enums: CSV file kinds, facility kinds with numeric codes and short names,
 * channel kinds, change kinds, altitude units, shape kinds and distribution modes. All of them
 * except CsvFileType use EnumTypeConverter. Some carry Russian Description or Attachment labels,
 * and some carry no attributes at all.
 */
using System;
using BaseCommonLibrary;
using System.ComponentModel;

namespace ZENDALOR
{
    #region enums constants

    /// <summary>
    /// Has no TypeConverter, unlike the other enums here.
    /// </summary>
    [Serializable]
    public enum CsvFileType
    {
        /// <summary>
        /// None = 0 is what a zeroed field holds, and the four file kinds follow as 1 to 4.
        /// </summary>
        None = 0,
        Zones = 1,
        Traces = 2,
        Routes = 3,
        Points = 4
    }

    /// <summary>
    /// Attachment holds a numeric code and Attachment2 holds a short name.
    /// </summary>
    [Serializable, TypeConverter(typeof(EnumTypeConverter))]
    public enum FacilityType
    {
        /// <summary>
        /// Прирводомная опознавательная станция
        /// </summary>
        [AttachmentAttribute(0)]
        [Attachment2Attribute("ПОД")]
        [Description("ПОД")]
        POD = 0,

        /// <summary>
        /// Приводная радиостанция
        /// </summary>
        [AttachmentAttribute(1)]
        [Attachment2Attribute("ПДЗ")]
        [Description("ПДЗ")]
        PDZ = 1,

        /// <summary>
        /// Опорный радиопеленгаторный знак
        /// </summary>
        [AttachmentAttribute(2)]
        [Attachment2Attribute("ОПРС")]
        [Description("ОПРС")]
        OPRS = 2,

        /// <summary>
        /// ВОР - Всенаправленный Радиомаяк
        /// </summary>
        [AttachmentAttribute(3)]
        [Attachment2Attribute("ВОР/ДМЕ")]
        [Description("ВОР/ДМЕ")]
        VORDME = 3,

        /// <summary>
        /// Аэродром
        /// </summary>
        [AttachmentAttribute(4)]
        [Attachment2Attribute("Аэродром")]
        [Description("Аэродромы")]
        Airport = 4,

        /// <summary>
        /// Посадочные площадки
        /// </summary>
        [AttachmentAttribute(5)]
        [Attachment2Attribute("Площадка")]
        [Description("Площадки")]
        LandingGround = 5,

        /// <summary>
        /// Геоточка
        /// </summary>
        [AttachmentAttribute(6)]
        [Attachment2Attribute("Геоточка")]
        [Description("Геоточки")]
        GeoPoint = 6,

        /// <summary>
        /// Препятствие
        /// </summary>
        [AttachmentAttribute(7)]
        [Attachment2Attribute("Препятствие")]
        [Description("Препятствия")]
        Obstacle = 7,

        /// <summary>
        /// Вертодромы
        /// </summary>
        [AttachmentAttribute(8)]
        [Attachment2Attribute("Вертодром")]
        [Description("Вертодромы")]
        Heliport = 8,

        /// <summary>
        /// Координата
        /// </summary>
        [AttachmentAttribute(10)]
        [Attachment2Attribute("Координата")]
        [Description("Координата")]
        Coordinate = 10,

        /// <summary>
        /// MHP0 (точки МВЛ, см. Map.DetermineMVLPoints)
        /// </summary>
        [AttachmentAttribute(11)]
        [Attachment2Attribute("MHP0")]
        [Description("MHP0")]
        MHP0 = 11,

        /// <summary>
        /// Точка ПВП
        /// </summary>
        [AttachmentAttribute(12)]
        [Attachment2Attribute("ПВП")]
        [Description("Точки ПВП")]
        VFRPoint = 12,

        /// <summary>
        /// РЛС
        /// </summary>
        [AttachmentAttribute(13)]
        [Attachment2Attribute("РЛС")]
        [Description("РЛС")]
        RadarStation = 13,

        /// <summary>
        /// Контрольная точка конечного захода
        /// </summary>
        [AttachmentAttribute(14)]
        [Attachment2Attribute("FAC")]
        [Description("FAC")]
        FAC = 14,

        /// <summary>
        /// Посадочный радиолокатор
        /// </summary>
        [AttachmentAttribute(15)]
        [Attachment2Attribute("ПРЛ")]
        [Description("ПРЛ")]
        PAR = 15,
    }

    /// <summary>
    /// Values 0 to 2, labelled through Description only, with no Attachment.
    /// </summary>
    [Serializable, TypeConverter(typeof(EnumTypeConverter))]
    public enum ChannelType
    {
        [Description("АФТН")]
        AFTN = 0,
        [Description("X.25")]
        X25 = 1,
        [Description("Каталог")]
        Directory = 2,
    }

    /// <summary>
    /// The kinds of change carried by ElementChangedEventArgs.ChangesType. Append = 0 is what an
    /// args object built without a kind holds.
    /// </summary>
    [Serializable, TypeConverter(typeof(EnumTypeConverter))]
    public enum ElementChangesType
    {
        [Attachment("")]
        [Description("")]
        Append = 0,
        [Attachment("")]
        [Description("")]
        Delete = 1,
        [Attachment("")]
        [Description("")]
        PropertyChanged = 2,
        [Attachment("")]
        [Description("")]
        Changed = 3
    }
    #endregion

    /// <summary>
    /// Altitude units with no Description or Attachment, so the member names are the only labels
    /// the converter has. Meters = 0 is the default.
    /// </summary>
    [Serializable, TypeConverter(typeof(EnumTypeConverter))]
    public enum AltitudeUnit
    {
        Meters = 0,
        FL = 1,
        Meters10 = 2,
        Feet = 3
    }

    /// <summary>
    /// Geometry kinds in order of dimension: Point 0, Polyline 1, Polygon 2.
    /// </summary>
    [Serializable, TypeConverter(typeof(EnumTypeConverter))]
    public enum BaseShapeType
    {
        Point = 0,
        Polyline = 1,
        Polygon = 2
    }

    /// <summary>
    /// Distribution modes. Manual = 0 is the value an unset field holds.
    /// </summary>
    [Serializable, TypeConverter(typeof(EnumTypeConverter))]
    public enum DistributionType
    {
        [Description("Вручную")]
        Manual = 0,
        [Description("По расписанию")]
        Schedule = 1,
        [Description("Немедленно по получении")]
        Immediately = 2
    }
}
