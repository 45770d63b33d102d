/*
 * Line style for the line drawn between two conflicting flights. It adds no settings of its own to
 * LineStyle and only supplies constructors and a typed Clone that copies the pen, so a copy can be
 * edited without changing its source.
 */
using System;
using Chart.OpenGL;
using BaseCommonLibrary;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Drawing;

namespace Visualization.OpenGL
{
    [Serializable]
    [TypeConverter(typeof(ExpandConverter))]
    public class FlightConflictStyle : LineStyle
    {

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="zIndex"></param>
        /// <param name="pen"></param>
        /// <param name="minZoom"></param>
        /// <param name="maxZoom"></param>
        public FlightConflictStyle(int zIndex = 0, PenInfo pen = null, double minZoom = 0, double maxZoom = double.MaxValue)
            : base(zIndex, pen, minZoom, maxZoom)
        {

        }

        /// <summary>
        /// Конструктор копирования
        /// </summary>
        /// <param name="other"></param>
        public FlightConflictStyle(FlightConflictStyle other) : this(other.ZIndex, other.Pen.Clone(), other.MinZoom, other.MaxZoom)
        {
        }

        /// <summary>
        /// Возвращает клон стиля
        /// </summary>
        /// <returns></returns>
        public FlightConflictStyle Clone()
        {
            // The pen is cloned, while the z-index and zoom range are passed as values, so edits
            // to the clone's pen leave this style's pen unchanged.
            return new FlightConflictStyle(ZIndex,
                Pen.Clone(),
                this.MinZoom, this.MaxZoom);
        }
    }
}
