/*
 * Style classes for drawn routes. RouteStyle is a PolylineStyle with a typed Clone that copies the
 * border pen and fill brush. FlightRouteStyle adds a pen for route segments flagged as errors and
 * a caption style for point labels. Both have defaults that the constructor keeps when given null.
 * It also lists them in the property editor after the "Pen" entry and reports the caption font as
 * the font it needs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using BaseCommonLibrary;
using Chart.OpenGL;
using System.ComponentModel;

namespace Visualization.OpenGL
{
    /// <summary>
    /// ќписывает стиль отображени€ пути
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(ExpandConverter))]
    public class RouteStyle : PolylineStyle
    {
        /// <summary>
        /// „—
        /// </summary>
        /// <param name="zIndex"></param>
        /// <param name="borderPen"></param>
        /// <param name="fillBrush"></param>
        /// <param name="minZoom"></param>
        /// <param name="maxZoom"></param>
        public RouteStyle(
            int zIndex = 0,
            PenInfo borderPen = null,
            BrushInfo fillBrush = null,
            double minZoom = 0, double maxZoom = double.MaxValue)
            : base(zIndex, borderPen, fillBrush, minZoom, maxZoom)
        {

        }
        /// <summary>
        /// Возвращает клон стиля
        /// </summary>
        /// <returns></returns>
        public RouteStyle Clone()
        {
            // The pen and brush are cloned, so the copy can be changed without affecting this
            // style.
            return new RouteStyle(ZIndex,
                BorderPen.Clone(), FillBrush.Clone(),
                this.MinZoom, this.MaxZoom);
        }
    }

    /// <summary>
    /// ќписывает стиль отображени€ пути
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(ExpandConverter))]
    public class FlightRouteStyle : RouteStyle
    {
        /// <summary>
        /// Default pen for error segments: orange, width 1. It is kept unless the constructor or
        /// the setter replaces it.
        /// </summary>
        private PenInfo _errorPartBorderPen = new PenInfo(Color.Orange, 1.0F);

        /// <summary>
        /// Default caption style, replaced only by a non-null constructor argument or by the
        /// setter.
        /// </summary>
        private CaptionStyle _captionStyle = new CaptionStyle();

        /// <summary>
        /// „—
        /// </summary>
        /// <param name="zIndex"></param>
        /// <param name="borderPen"></param>
        /// <param name="fillBrush"></param>
        /// <param name="errorPartBorderPen"></param>
        /// <param name="captionStyle"></param>
        /// <param name="minZoom"></param>
        /// <param name="maxZoom"></param>
        public FlightRouteStyle(
            int zIndex = 0,
            PenInfo borderPen = null,
            BrushInfo fillBrush = null,
            PenInfo errorPartBorderPen = null,
            CaptionStyle captionStyle = null,
            double minZoom = 0, double maxZoom = double.MaxValue)
            : base(zIndex, borderPen, fillBrush, minZoom, maxZoom)
        {
            // Null arguments keep the field defaults, so a style built with no arguments still has
            // an error pen and a caption style.
            if (!ReferenceEquals(null, errorPartBorderPen)) _errorPartBorderPen = errorPartBorderPen;
            if (!ReferenceEquals(null, captionStyle)) _captionStyle = captionStyle;
        }

        /// <summary>
        /// Стиль подписей
        /// </summary>
        [SDisplayName("Подписи")]
        [Description("Стиль подписей.")]
        [Category("Стиль")]
        public CaptionStyle CaptionStyle
        {
            get { return _captionStyle; }
            set
            {
                // The event is raised only when a different instance is assigned. Changes made
                // inside the current caption style do not pass through here.
                if (!ReferenceEquals(_captionStyle, value))
                {
                    _captionStyle = value;
                    RaisePropertyChangedEvent("CaptionStyle");
                }
            }
        }

        /// <summary>
        /// Get/Set цвета "неисправного" контура
        /// </summary>
        [Description("Стиль участка маршрута, нарушающего правила ИВП.")]
        [SDisplayName("Участок с нарушениями")]
        [Category("Стиль")]
        public PenInfo ErrorPartBorderPen
        {
            get { return _errorPartBorderPen; }
            set
            {
                // Same reference check as CaptionStyle. The setter accepts null, and
                // GetErrorPartBorderPen then returns null.
                if (!ReferenceEquals(_errorPartBorderPen, value))
                {
                    _errorPartBorderPen = value;
                    RaisePropertyChangedEvent("ErrorPartBorderPen");
                }
            }
        }
        /// <summary>
        /// Возвращает клон стиля
        /// </summary>
        /// <returns></returns>
        public FlightRouteStyle Clone()
        {
            // Every pen, brush and caption style is cloned, so the copy shares none of these
            // objects with this style.
            return new FlightRouteStyle(ZIndex,
                BorderPen.Clone(), FillBrush.Clone(),
                ErrorPartBorderPen.Clone(), CaptionStyle.Clone(),
                this.MinZoom, this.MaxZoom);
        }

        /// <summary>
        /// The list of browsable properties
        /// </summary>
        /// <returns></returns>
        public override List<string> GetProperties()
        {
            // Inserts ErrorPartBorderPen after "Pen" and CaptionStyle after that, giving Pen,
            // ErrorPartBorderPen, CaptionStyle. If "Pen" is absent, IndexOf returns -1, so
            // ErrorPartBorderPen goes first with CaptionStyle right after it.
            var result = base.GetProperties();
            result.Insert(result.IndexOf("Pen") + 1, "ErrorPartBorderPen");
            result.Insert(result.IndexOf("ErrorPartBorderPen") + 1, "CaptionStyle");
            return result;
        }

        /// <summary>
        /// Возвращает цвета неисправного контура
        /// </summary>
        /// <param name="clone"></param>
        /// <returns></returns>
        public PenInfo GetErrorPartBorderPen(bool clone = true)
        {
            // With clone false, the stored instance is returned, so changes to it change this
            // style directly. With clone true, a null pen stays null.
            if (!clone) return _errorPartBorderPen;
            if (ReferenceEquals(null, _errorPartBorderPen)) return null;
            return _errorPartBorderPen.Clone();
        }

        /// <summary>
        /// Возвращает стиль подписи
        /// </summary>
        /// <param name="clone"></param>
        /// <returns></returns>
        public CaptionStyle GetCaptionStyle(bool clone = true)
        {
            // Same rule as GetErrorPartBorderPen, applied to the caption style.
            if (!clone) return _captionStyle;
            if (ReferenceEquals(null, _captionStyle)) return null;
            return _captionStyle.Clone();
        }

        /// <summary>
        /// Returns the required fonts
        /// </summary>
        /// <returns></returns>
        public override System.Collections.Generic.List<System.Drawing.Font> GetRequiredFonts()
        {
            // Only the caption font is listed.
            return new System.Collections.Generic.List<Font>
            {
                _captionStyle.Font.Font,
            };
        }
    }
}
