using System;
using System.Collections.Generic;
using BaseCommonLibrary;
using Chart.OpenGL;
using PenInfo = Chart.OpenGL.PenInfo;
using System.Drawing;

using System.ComponentModel;

namespace Visualization.OpenGL
{
    /// <summary>
    /// Стиль отрисовки вектора
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(ExpandConverter))]
    public class VectorStyle : LineStyle
    {
        /// <summary>
        /// Создание стиля отрисовки вектора
        /// </summary>
        /// <param name="zIndex"></param>
        /// <param name="pen"></param>
        /// <param name="captionStyle"></param>
        /// <param name="minZoom"></param>
        /// <param name="maxZoom"></param>
        public VectorStyle(
            int zIndex = 0,
            PenInfo pen = null,
            CaptionStyle captionStyle = null,
            double minZoom = 0, double maxZoom = double.MaxValue)
            : base(zIndex, pen, minZoom, maxZoom)
        {
            // A null caption style keeps the default created by the field initializer, so
            // CaptionStyle is non-null after construction.
            if (!ReferenceEquals(null, captionStyle)) _captionStyle = captionStyle;
        }

        /// <summary>
        /// Each style instance owns its own default caption style; instances never share one
        /// through this initializer.
        /// </summary>
        private CaptionStyle _captionStyle = new CaptionStyle();

        /// <summary>
        /// Стиль подписи
        /// </summary>
        [SDisplayName("Подпись")]
        [Category("Стиль")]
        [Description("Стиль подписи.")]
        public CaptionStyle CaptionStyle
        {
            get { return _captionStyle; }
            set
            {
                // Assigning the same instance again raises no change event.
                if (!ReferenceEquals(_captionStyle, value))
                {
                    _captionStyle = value;
                    RaisePropertyChangedEvent("CaptionStyle");
                }
            }
        }

        /// <summary>
        /// Получить клон стиля
        /// </summary>
        /// <returns></returns>
        public VectorStyle Clone()
        {
            // Pen and caption style are cloned so edits to the copy do not reach this style; both
            // must be non-null here or Clone throws.
            return new VectorStyle(
                ZIndex, Pen.Clone(),
                CaptionStyle.Clone(),
                MinZoom, MaxZoom);
        }

        /// <summary>
        /// The list of browsable properties
        /// </summary>
        /// <returns></returns>
        public override List<string> GetProperties()
        {
            var result = base.GetProperties();
            // CaptionStyle is listed right after Pen; if "Pen" is absent, IndexOf returns -1 and
            // it goes to the front of the list.
            result.Insert(result.IndexOf("Pen") + 1, "CaptionStyle");
            return result;
        }

        /// <summary>
        /// Возвращает стиль подписи
        /// </summary>
        /// <param name="clone"></param>
        /// <returns></returns>
        public CaptionStyle GetCaptionStyle(bool clone = true)
        {
            // With clone false the caller gets the live instance, and changes to it alter this
            // style without raising a change event.
            if (!clone) return _captionStyle;
            if (ReferenceEquals(null, _captionStyle)) return null;
            return _captionStyle.Clone();
        }

        /// <summary>
        /// Returns the required fonts
        /// </summary>
        /// <returns></returns>
        public override List<Font> GetRequiredFonts()
        {
            // Throws if CaptionStyle was set to null, since the font is read without a check.
            return new List<Font>
            {
                _captionStyle.Font.Font,
            };
        }
    }
}
