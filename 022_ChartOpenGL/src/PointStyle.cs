/*
 * Point style that reuses the polyline border and fill but changes their defaults, so with no
 * arguments a point gets a transparent 1-wide border and a solid black fill.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using BaseCommonLibrary;
using System.ComponentModel;

namespace Chart.OpenGL
{
    /// <summary>
    /// Стиль отображения точек.
    /// </summary>
    [Serializable()]
    [TypeConverter(typeof(ExpandConverter))]
    public class PointStyle : PolylineStyle
    {
        #region Конструкторы

        /// <summary>
        /// Конструктор.
        /// </summary>
        public PointStyle(int zIndex = 0, PenInfo borderPen = null, BrushInfo fillBrush = null,
            double minZoom = 0, double maxZoom = double.MaxValue)
            : base(zIndex, borderPen, fillBrush, minZoom, maxZoom)
        {
            // The base constructor has already kept any pen that was passed, so only a missing one
            // is replaced here, through the property, which raises its change event.
            if (object.ReferenceEquals(null, borderPen))
            {
                BorderPen = new PenInfo(new PenInfo(Color.Transparent, 1));
            }
            if (object.ReferenceEquals(null, fillBrush))
            {
                FillBrush = new BrushInfo(Color.Black);
            }
        }

        #endregion Конструкторы
        #region Методы

        /// <summary>
        /// Выполнить копирование объекта
        /// </summary>
        public new PointStyle Clone()
        {
            // The copy gets cloned pen and brush, so it shares neither with this style.
            return new PointStyle(ZIndex, BorderPen.Clone(), FillBrush.Clone(), MinZoom, MaxZoom);
        }

        #endregion Методы
    }
}
