using System;

namespace ZENDALOR
{
    /// <summary>
    /// делегат обработчика события о пересечении отрезков в одной точке
    /// </summary>
    /// <param name="Intersection">точка пересечения</param>
    public delegate void LinesHaveIntersection(Coordinate Intersection);

    /// <summary>
    /// делегат обработчика события о совпадении или пересении отрезков по отрезку (части отрезка)
    /// </summary>
    /// <param name="Start">начало участка пересечения</param>
    /// <param name="End">конец участка пересечения</param>
    public delegate void LinesHaveCommonPart(Coordinate Start, Coordinate End);

    /// <summary>
    /// Raised when segments are parallel and have no common point.
    /// </summary>
    public delegate void LinesParallelDelegate();

    /// <summary>
    /// Позиция точки относительно отрезка
    /// </summary>
    [Serializable]
    public enum CoordinatePosition
    {
        /// <summary>
        /// Values are used with segment tests; Left and Right depend on the segment's direction
        /// from origin to destination.
        /// </summary>
        Nowhere,        //координата не определена
        Left,           //С левой стороны отрезка
        Right,          //С правой стороны отрезка
        Between,        //На отрезке
        /// <summary>
        /// Beyond lies past the destination on the segment's line, Behind lies before the origin on
        /// the same line.
        /// </summary>
        Beyond,         //За отрезком, прямая в этой точке
        Behind,         //За отрезком, "обратная" прямая
        Origin,         //На начале отрезка
        Destination     //На конце отрезка
    }

    /// <summary>
    /// Возможные варианты взаимного расположения векторов, через которые выражаются отрезки
    /// </summary>
    [Serializable]
    public enum VectorPosition
    {
        Codirectional,      //Векторы однонаправлены/сонаправлены
        Perpendicular,      //Векторы перпендикулярны
        /// <summary>
        /// Marks cases where a difference of terms is zero, so a division in the vector test would
        /// be undefined.
        /// </summary>
        Contradictions     //Возможны противоречия, где-то c - d = 0
    }
}
