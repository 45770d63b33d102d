using System;
using System.Drawing;
using System.ComponentModel;
using System.Collections.Generic;

using BaseCommonLibrary;

using Chart.OpenGL;

namespace Visualization.OpenGL
{
    /// <summary>
    /// Настройки отображения объекта ГИС-карты (MapObjectVisualizer): граница и заливка как у
    /// полилайна, перо, рисуемое поверх границы, и кисть подписи объекта.
    /// </summary>
    [Serializable()]
    [TypeConverter(typeof(ExpandConverter))]
    public class GisMapObjectStyle : PolylineStyle
    {
        /// <summary>
        /// Captions are drawn in black unless the style sets another brush; an empty brush hides
        /// them. The over-pen starts empty, so only styles that set it draw a second line.
        /// </summary>
        private BrushInfo _foreground = new BrushInfo(Color.Black);
        private PenInfo _foregroundPen = PenInfo.Empty;
        private FontInfo _font = new FontInfo();

        public GisMapObjectStyle(int zIndex = 0, PenInfo pen = null, BrushInfo fill = null,
                                 double minZoom = 0.0, double maxZoom = double.MaxValue)
            : base(zIndex, pen, fill, minZoom, maxZoom)
        {
        }

        /// <summary>
        /// Кисть подписи объекта.
        /// </summary>
        [Category("Стиль")]
        [SDisplayName("Подпись")]
        [Description("Кисть, которой пишется подпись объекта.")]
        public BrushInfo Foreground
        {
            get { return _foreground; }
            set
            {
                if (!ReferenceEquals(_foreground, value))
                {
                    _foreground = value;
                    RaisePropertyChangedEvent("Foreground");
                }
            }
        }

        /// <summary>
        /// Перо, которым линия рисуется поверх границы (например, штрихи железной дороги).
        /// </summary>
        [Category("Стиль")]
        [SDisplayName("Верхняя линия")]
        [Description("Параметры пера, которым рисуется линия поверх границы.")]
        public PenInfo ForegroundPen
        {
            get { return _foregroundPen; }
            set
            {
                if (!ReferenceEquals(_foregroundPen, value))
                {
                    _foregroundPen = value;
                    RaisePropertyChangedEvent("ForegroundPen");
                }
            }
        }

        /// <summary>
        /// Стиль подписи объекта, собранный из кисти подписи и шрифта.
        /// </summary>
        public CaptionStyle GetCaptionStyle()
        {
            return new CaptionStyle(ZIndex + 1, _font, _foreground, BrushInfo.Empty, PenInfo.Empty, MinZoom, MaxZoom);
        }

        public GisMapObjectStyle Clone()
        {
            return new GisMapObjectStyle(ZIndex, BorderPen.Clone(), FillBrush.Clone(), MinZoom, MaxZoom)
            {
                _foreground = _foreground.Clone(),
                _foregroundPen = _foregroundPen.Clone(),
                _font = _font.Clone(),
            };
        }

        public override List<string> GetProperties()
        {
            List<string> result = new List<string>();
            result.Add("ForegroundPen");
            result.Add("Foreground");
            result.AddRange(base.GetProperties());
            return result;
        }

        public override List<Font> GetRequiredFonts()
        {
            return new List<Font>() { _font.Font };
        }
    } //GisMapObjectStyle
}
