/*
 * Describes how meteo grid cells are drawn by adding two caption styles to the inherited polyline
 * style (z-index, border pen, fill brush, zoom range): one caption for normal cells and one for
 * cells with outdated information. Both captions start as fresh instances and are replaced only by
 * non-null constructor arguments. Setters raise a property-changed event only when the value
 * differs. Clone, GetProperties and GetRequiredFonts each extend the base behaviour to cover both
 * captions.
 */
using Chart.OpenGL;
using OpenTK.Graphics.OpenGL;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;

namespace Visualization.OpenGL
{
    [Serializable]
    [TypeConverter(typeof(BaseCommonLibrary.ExpandConverter))]
    public class MeteoGridCellStyle : PolylineStyle
    {
        /// <summary>
        /// Starts as a new instance so a style built without caption arguments still has a caption
        /// to read.
        /// </summary>
        private CaptionStyle _captionStyle = new CaptionStyle();
        private CaptionStyle _outdatedCaptionStyle = new CaptionStyle();

        public MeteoGridCellStyle(int zIndex = 0, PenInfo borderPen = null, BrushInfo fillBrush = null, CaptionStyle captionStyle = null, CaptionStyle outdatedCaptionStyle = null,
            double minZoom = 0.0, double maxZoom = System.Double.MaxValue
        ) : base(zIndex, borderPen, fillBrush, minZoom, maxZoom)
        {
            // A null argument keeps the default instance instead of storing null.
            if (!object.ReferenceEquals(null, captionStyle))
            {
                _captionStyle = captionStyle;
            }
            if (!object.ReferenceEquals(null, outdatedCaptionStyle))
            {
                _outdatedCaptionStyle = outdatedCaptionStyle;
            }
        }

        /// <summary>
        /// Стиль подписи.
        /// </summary>
        [Description("Стиль подписи.")]
        [BaseCommonLibrary.SDisplayName("Подпись")]
        [Category("Стиль")]
        public CaptionStyle CaptionStyle
        {
            get
            {
                return _captionStyle;
            }
            set
            {
                // Notifies listeners only when the new value differs, so reassigning the current
                // caption raises no event.
                if (_captionStyle != value)
                {
                    _captionStyle = value;
                    RaisePropertyChangedEvent("CaptionStyle");
                }
            }
        }

        /// <summary>
        /// Стиль подписи для устаревшей информации.
        /// </summary>
        [Description("Стиль подписи ячейки с устаревшей информацией.")]
        [BaseCommonLibrary.SDisplayName("Подпись (устар.)")]
        [Category("Стиль")]
        public CaptionStyle OutdatedCaptionStyle
        {
            get
            {
                return _outdatedCaptionStyle;
            }
            set
            {
                if (_outdatedCaptionStyle != value)
                {
                    _outdatedCaptionStyle = value;
                    RaisePropertyChangedEvent("OutdatedCaptionStyle");
                }
            }
        }

        public MeteoGridCellStyle Clone()
        {
            // Builds a new instance from clones of the pen, brush and both captions, plus the same
            // z-index and zoom range.
            return new MeteoGridCellStyle(ZIndex, BorderPen.Clone(), FillBrush.Clone(), CaptionStyle.Clone(), OutdatedCaptionStyle.Clone(), MinZoom, MaxZoom);
        }

        public override List<string> GetProperties()
        {
            var properties = base.GetProperties();
            // Puts the caption entries right after "Pen"; for a list such as [ZIndex, Pen, Brush]
            // the result is [ZIndex, Pen, CaptionStyle, OutdatedCaptionStyle, Brush]. If "Pen" is
            // absent, IndexOf gives -1 and CaptionStyle goes to index 0.
            properties.Insert(properties.IndexOf("Pen") + 1, "CaptionStyle");
            properties.Insert(properties.IndexOf("CaptionStyle") + 1, "OutdatedCaptionStyle");
            return properties;
        }

        /// <summary>
        /// Получить стиль подписи.
        /// </summary>
        public CaptionStyle GetCaptionStyle(bool clone = true)
        {
            // Without cloning the stored reference is returned, so changes to it alter this style
            // directly.
            if (!clone)
            {
                return _captionStyle;
            }
            if (object.ReferenceEquals(null, _captionStyle))
            {
                return null;
            }
            return _captionStyle.Clone();
        }

        /// <summary>
        /// Returns the stored reference rather than a copy; true selects the outdated caption.
        /// </summary>
        public CaptionStyle Caption(bool outdated = false)
        {
            if (!outdated)
            {
                return _captionStyle;
            }

            return _outdatedCaptionStyle;
        }

        /// <summary>
        /// Lists the normal caption's font first, then the outdated caption's font.
        /// </summary>
        public override List<Font> GetRequiredFonts()
        {
            return new List<Font>()
            {
                _captionStyle.Font.Font,
                _outdatedCaptionStyle.Font.Font
            };
        }
    }
}
