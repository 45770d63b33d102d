using System;
namespace ZENDALOR
{
    using System.ComponentModel;
    using BaseCommonLibrary;

    /// <summary>Тип фигуры объема</summary>
    [Serializable]
    [TypeConverter(typeof(EnumTypeConverter))]
    public enum VolumeShapeType : int
    {
        /// <summary>Многоугольник</summary>
        [Description("Многоугольник")]
        Polygon = 0,

        /// <summary>Круг</summary>
        [Description("Круг")]
        Circle = 1,

        /// <summary>Сектор круга</summary>
        [Description("Сектор круга")]
        SectorOfCircle = 2,

        /// <summary>Сектор кольца</summary>
        [Description("Сектор кольца")]
        SectorOfRing = 3,

        /// <summary>Эллипс</summary>
        [Description("Эллипс")]
        Ellipse = 4
    }
}
