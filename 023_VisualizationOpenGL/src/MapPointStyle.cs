/*
 * Holds the drawing style for a map point: the base point style (z-order, border pen, fill brush,
 * zoom range) plus a caption style for the point's label. The constructor and the CaptionStyle
 * setter keep a caption style present unless null is assigned through the setter, and the setter
 * raises a property-changed notification. Clone, GetCaptionStyle and GetRequiredFonts all read
 * that caption style, and GetProperties adds it to the property list the base class reports.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using Chart.OpenGL;
using BaseCommonLibrary;

namespace Visualization.OpenGL
{
    [Serializable]
    [TypeConverter(typeof(ExpandConverter))]    
    public class MapPointStyle : PointStyle
    {
        /// <summary>
        /// Starts as a fresh default so a style built without a caption still has one for
        /// GetRequiredFonts and Clone.
        /// </summary>
        private CaptionStyle _captionStyle = new CaptionStyle();

        public MapPointStyle(int zIndex = 0, PenInfo borderPen = null, BrushInfo fillBrush = null, CaptionStyle captionStyle = null, double minZoom = 0, double maxZoom = double.MaxValue)
            : base(zIndex, borderPen, fillBrush, minZoom, maxZoom)
        {
            // A null argument keeps the default created in the field initializer instead of
            // clearing it.
            if (!ReferenceEquals(null, captionStyle))
            {
                _captionStyle = captionStyle;
            }
        }

        #region CaptionStyle

        /// <summary>
        /// Стиль подписи.
        /// </summary>
        [Category("Стиль")]
        [SDisplayName("Подпись")]
        [Description("Стиль подписи.")]
        public CaptionStyle CaptionStyle
        {
            get
            {
                return _captionStyle;
            }
            set
            {
                // The notification is raised only when the value actually changes, so assigning
                // the same instance again is silent.
                if (_captionStyle != value)
                {
                    _captionStyle = value;
                    RaisePropertyChangedEvent("CaptionStyle");
                }
            }
        }

        #endregion
                
        #region Clone

        public MapPointStyle Clone()
        {
            // Pens, brush and caption are cloned, so changing the copy does not change this
            // style's members.
            return new MapPointStyle(ZIndex, BorderPen.Clone(), FillBrush.Clone(), CaptionStyle.Clone(), MinZoom, MaxZoom);
        }

        #endregion
        #region Все остальное

        public override List<string> GetProperties()
        {
            var properties = base.GetProperties();
            // Places "CaptionStyle" directly after "FillBrush"; if "FillBrush" is missing, IndexOf
            // gives -1 and the entry goes to position 0.
            properties.Insert(properties.IndexOf("FillBrush") + 1, "CaptionStyle");
            return properties;
        }

        /// <summary>
        /// By default the caller gets a copy it may change freely; passing false returns the live
        /// instance, whose changes affect this style.
        /// </summary>
        public CaptionStyle GetCaptionStyle(bool clone = true)
        {
            if (!clone)
            {
                return _captionStyle;
            }
            if (ReferenceEquals(null, _captionStyle))
            {
                return null;
            }
            return _captionStyle.Clone();
        }

        public override List<System.Drawing.Font> GetRequiredFonts()
        {
            // Exactly one font is reported: the caption's.
            return new List<System.Drawing.Font>(new Font[] { _captionStyle.Font.Font });
        }

        #endregion
    }
}
