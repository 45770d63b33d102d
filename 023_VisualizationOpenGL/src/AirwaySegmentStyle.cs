/*
 * Extends the airway segment line style with a second pen for closed segments and with a caption
 * style. Both are exposed to the property grid with change notification. Clone, GetProperties and
 * GetRequiredFonts cover the two additions alongside the base line style.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Collections.Generic;

using BaseCommonLibrary;

using Chart.OpenGL;

namespace Visualization.OpenGL
{
    /// <summary>
    /// Настройки отображения участков трассы (AirwayVisualizer): перо открытого участка,
    /// перо закрытого участка и стиль подписи участка.
    /// </summary>
    [Serializable()]
    [TypeConverter(typeof(ExpandConverter))]
    public class AirwaySegmentStyle : LineStyle
    {
        /// <summary>
        /// These defaults are kept when the constructor gets null: an orange closed pen and a new
        /// CaptionStyle.
        /// </summary>
        private PenInfo _closedPen = new PenInfo(Color.Orange, 2);
        private CaptionStyle _captionStyle = new CaptionStyle();

        /// <summary>
        /// A null argument keeps the default pen or caption style, as in the other map styles.
        /// </summary>
        public AirwaySegmentStyle(int zIndex = 0, PenInfo pen = null, PenInfo closedPen = null, CaptionStyle captionStyle = null,
                                  double minZoom = 0.0, double maxZoom = double.MaxValue)
            : base(zIndex, pen, minZoom, maxZoom)
        {
            if (!ReferenceEquals(null, closedPen))
            {
                _closedPen = closedPen;
            }

            if (!ReferenceEquals(null, captionStyle))
            {
                _captionStyle = captionStyle;
            }
        }

        /// <summary>
        /// Перо закрытого участка.
        /// </summary>
        [SDisplayName("Закрытый участок")]
        [Description("Параметры пера, которым рисуется закрытый участок трассы.")]
        [Category("Стиль")]
        public PenInfo ClosedPen
        {
            get { return _closedPen; }
            set
            {
                // Only a different instance raises ClosedPen; null is stored like any other value.
                if (!ReferenceEquals(_closedPen, value))
                {
                    _closedPen = value;
                    RaisePropertyChangedEvent("ClosedPen");
                }
            }
        }

        /// <summary>
        /// Параметры подписи участка.
        /// </summary>
        [SDisplayName("Подпись")]
        [Description("Параметры подписи участка трассы.")]
        [Category("Стиль")]
        public CaptionStyle CaptionStyle
        {
            get { return _captionStyle; }
            set
            {
                // Replacing the caption style raises CaptionStyle; changes made inside the same
                // instance raise nothing here.
                if (!ReferenceEquals(_captionStyle, value))
                {
                    _captionStyle = value;
                    RaisePropertyChangedEvent("CaptionStyle");
                }
            }
        }

        public override string ToString()
        {
            return "";
        }

        public AirwaySegmentStyle Clone()
        {
            // The copy gets clones of all three style objects rather than the same instances, plus
            // the same z-index and zoom range.
            return new AirwaySegmentStyle(ZIndex, Pen.Clone(), ClosedPen.Clone(), CaptionStyle.Clone(), MinZoom, MaxZoom);
        }

        public override List<string> GetProperties()
        {
            // The two own properties come first, ahead of the base list.
            List<string> result = new List<string>();
            result.Add("ClosedPen");
            result.Add("CaptionStyle");
            result.AddRange(base.GetProperties());
            return result;
        }

        public override List<Font> GetRequiredFonts()
        {
            // Only the caption's fonts are reported; the base class's list is not included.
            return _captionStyle.GetRequiredFonts();
        }
    } //AirwaySegmentStyle
}
