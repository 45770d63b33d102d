using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using BaseCommonLibrary;
using Chart.OpenGL;

namespace Visualization.OpenGL
{
    /// <summary>
    /// Стиль визуализатора спота полета.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(ExpandConverter))]
    public class FlightSpotsStyle : ImageStyle
    {
        #region Fields

        /// <summary>
        /// Each sub-style starts non-null, so the getters and GetRequiredFonts can use it without a
        /// null check unless null is set through a property later.
        /// </summary>
        private NoteStyle _noteStyle = new NoteStyle();
        private LineStyle _vectorLineStyle = new LineStyle();
        private LineStyle _missingReportLineStyle = new LineStyle();

        #endregion

        #region Construction and destruction

        /// <summary>
        /// Инициализирует новый экземпляр <see cref="FlightSpotsStyle"/>.
        /// </summary>
        /// <param name="zIndex">Индекс зорядка вывода.</param>
        /// <param name="borderPen">Стиль границы.</param>
        /// <param name="fillBrush">Стиль заполнения.</param>
        /// <param name="noteStyle">Стиль формуляра полета.</param>
        /// <param name="vectorLineStyle">Стиль линии вектора движения.</param>
        /// <param name="missingReportLineStyle">Стиль линии пропуска доклада.</param>
        /// <param name="minZoom">Минимальный коэффициент масштабирования, при котором отображается визуализатор.</param>
        /// <param name="maxZoom">Максимальный коэффициент масштабирования, при котором отображается визуализатор.</param>
        public FlightSpotsStyle(int zIndex = 0, PenInfo borderPen = null, BrushInfo fillBrush = null, NoteStyle noteStyle = null, LineStyle vectorLineStyle = null, LineStyle missingReportLineStyle = null, double minZoom = 0, double maxZoom = double.MaxValue) : base(zIndex, borderPen, fillBrush, minZoom, maxZoom)
        {
            // Null arguments keep the default instances instead of clearing the field.
            if (!ReferenceEquals(null, noteStyle)) _noteStyle = noteStyle;
            if (!ReferenceEquals(null, vectorLineStyle)) _vectorLineStyle = vectorLineStyle;
            if (!ReferenceEquals(null, missingReportLineStyle)) _missingReportLineStyle = missingReportLineStyle;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Получает или задает стиль формуляра.
        /// </summary>
        [SDisplayName("Формуляр")]
        [Description("Стиль формуляра.")]
        [Category("Стиль")]
        public NoteStyle NoteStyle
        {
            get { return _noteStyle; }

            set
            {
                if (!ReferenceEquals(_noteStyle, value))
                {
                    _noteStyle = value;

                    RaisePropertyChangedEvent("NoteStyle");
                }
            }
        }

        /// <summary>
        /// Получает или задает стиль линии вектора.
        /// </summary>
        [SDisplayName("Вектор движения")]
        [Category("Стиль")]
        [Description("Стиль вектора движения.")]
        public LineStyle VectorLineStyle
        {
            get { return _vectorLineStyle; }

            set
            {
                if (!ReferenceEquals(_vectorLineStyle, value))
                {
                    _vectorLineStyle = value;

                    RaisePropertyChangedEvent("VectorLineStyle");
                }
            }
        }

        /// <summary>
        /// Получает или задает стиль линии пропуска доклада.
        /// </summary>
        [SDisplayName("Пропуск доклада")]
        [Category("Стиль")]
        [Description("Стиль линии пропуска доклада.")]
        public LineStyle MissingReportLineStyle
        {
            get { return _missingReportLineStyle; }

            set
            {
                if (!ReferenceEquals(_missingReportLineStyle, value))
                {
                    _missingReportLineStyle = value;

                    RaisePropertyChangedEvent("MissingReportLineStyle");
                }
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Клонирует стиль.
        /// </summary>
        /// <returns>Клон стиля.</returns>
        public new FlightSpotsStyle Clone()
        {
            // This is a deep copy; a null pen, brush or sub-style gets the constructor's default.
            return new FlightSpotsStyle(ZIndex, GetBorderPen(), GetFillBrush(), GetNoteStyle(), GetVectorLineStyle(), GetMissingReportLineStyle(), MinZoom, MaxZoom);
        }

        public override List<string> GetProperties()
        {
            var properties = base.GetProperties();

            // Each insertion goes right after its anchor. If an anchor is missing, IndexOf returns
            // -1 and the name ends up first; the vector entry must be inserted before the
            // missing-report entry, which is anchored on it.
            properties.Insert(properties.IndexOf("FillBrush") + 1, "NoteStyle");
            properties.Insert(properties.IndexOf("CaptionStyle") + 1, "VectorLineStyle");
            properties.Insert(properties.IndexOf("VectorLineStyle") + 1, "MissingReportLineStyle");

            return properties;
        }

        /// <summary>
        /// Получает стиль формуляра.
        /// </summary>
        /// <param name="clone">Признак необходимости клонирования.</param>
        /// <returns>Стиль формуляра.</returns>
        public NoteStyle GetNoteStyle(bool clone = true)
        {
            // When clone is false the live instance is returned, and changes to it affect every
            // user of this style.
            if (!clone) return _noteStyle;
            if (ReferenceEquals(null, _noteStyle)) return null;

            return _noteStyle.Clone();
        }

        /// <summary>
        /// Получает стиль линии вектора .
        /// </summary>
        /// <param name="clone">Признак необходимости клонирования.</param>
        /// <returns>Стиль линии вектора.</returns>
        public LineStyle GetVectorLineStyle(bool clone = true)
        {
            if (!clone) return _vectorLineStyle;
            if (ReferenceEquals(null, _vectorLineStyle)) return null;

            return _vectorLineStyle.Clone();
        }

        /// <summary>
        /// Получает стиль линии пропуска доклада .
        /// </summary>
        /// <param name="clone">Признак необходимости клонирования.</param>
        /// <returns>Стиль линии пропуска доклада.</returns>
        public LineStyle GetMissingReportLineStyle(bool clone = true)
        {
            if (!clone) return _missingReportLineStyle;
            if (ReferenceEquals(null, _missingReportLineStyle)) return null;

            return _missingReportLineStyle.Clone();
        }

        /// <summary>
        /// Получает коллекцию требуемых шрифтов для визуализации.
        /// </summary>
        /// <returns>Коллекция требуемых шрифтов для визуализации.</returns>
        public override List<Font> GetRequiredFonts()
        {
            // Only the note draws text, so its fonts are the whole set needed.
            return _noteStyle.GetRequiredFonts();
        }

        #endregion
    }
}
