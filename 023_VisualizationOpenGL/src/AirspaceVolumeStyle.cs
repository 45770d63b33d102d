/*
 * Holds the sub-styles used to draw an airspace volume: an outline style for the open state, one
 * for the closed state, a note style, and captions for the boundary points. These sit on top of
 * the z-index and zoom range passed to BaseStyle. The constructor starts from fresh default
 * sub-styles and replaces each one only when a non-null argument is given. Setters raise a
 * property-changed event only when a different instance is assigned. Clone rebuilds the object
 * through the constructor from cloned sub-styles, and the Get…Style methods let a caller choose
 * between a copy and the stored instance.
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
    /// Настройки отображения класса AirspaceVolumeVisualizer.
    /// </summary>
    [Serializable()]
    [TypeConverter(typeof(ExpandConverter))]
    public class AirspaceVolumeStyle : BaseStyle
    {
        /// <summary>
        /// Each field starts as a default instance, so an omitted constructor argument still leaves
        /// a usable sub-style. A setter can later store null, which the Get…Style methods check
        /// for.
        /// </summary>
        private PolylineStyle _openStyle = new PolylineStyle();
        private PolylineStyle _closedStyle = new PolylineStyle();
        private NoteStyle _noteStyle = new NoteStyle();
        private CaptionStyle _pointCaptionStyle = new CaptionStyle();

        public AirspaceVolumeStyle(int zIndex = 0,
                                   PolylineStyle openStyle = null,
                                   PolylineStyle closedStyle = null,
                                   NoteStyle noteStyle = null,
                                   CaptionStyle pointCaptionStyle = null,
                                   double minZoom = 0.0,
                                   double maxZoom = double.MaxValue)
            : base(zIndex, minZoom, maxZoom)
        {
            // The zoom range given to the constructor is still passed to the base; only this flag
            // is turned off.
            ShowMinMaxZoomProperties = false;

            // A null argument keeps the default instance from the field initializer rather than
            // storing null.
            if (!ReferenceEquals(null, openStyle))
            {
                _openStyle = openStyle;
            }

            if (!ReferenceEquals(null, closedStyle))
            {
                _closedStyle = closedStyle;
            }

            if (!ReferenceEquals(null, noteStyle))
            {
                _noteStyle = noteStyle;
            }

            if (!ReferenceEquals(null, pointCaptionStyle))
            {
                _pointCaptionStyle = pointCaptionStyle;
            }
        }

        /// <summary>
        /// Параметры отрисовки для открытой зоны.
        /// </summary>
        [SDisplayName("Открытая зона")]
        [Description("Параметры отрисовки для открытой зоны.")]
        [Category("Стиль")]
        public PolylineStyle OpenStyle
        {
            get { return _openStyle; }
            set
            {
                // The comparison is by reference, so assigning an equal but separate copy still
                // raises the event, while assigning the same instance again raises nothing.
                if (!ReferenceEquals(_openStyle, value))
                {
                    _openStyle = value;
                    RaisePropertyChangedEvent("OpenStyle");
                }
            }
        }

        /// <summary>
        /// Параметры отрисовки для закрытой зоны.
        /// </summary>
        [SDisplayName("Закрытая зона")]
        [Description("Параметры отрисовки для закрытой зоны.")]
        [Category("Стиль")]
        public PolylineStyle ClosedStyle
        {
            get { return _closedStyle; }
            set
            {
                if (!ReferenceEquals(_closedStyle, value))
                {
                    _closedStyle = value;
                    RaisePropertyChangedEvent("ClosedStyle");
                }
            }
        }

        /// <summary>
        /// Параметры формуляра зоны.
        /// </summary>
        [SDisplayName("Формуляр")]
        [Description("Параметры формуляра зоны.")]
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
        /// Параметры отрисовки подписей точек границы зоны.
        /// </summary>
        [SDisplayName("Подписи точек")]
        [Description("Параметры подписей точек границы зоны.")]
        [Category("Стиль")]
        public CaptionStyle PointCaptionStyle
        {
            get { return _pointCaptionStyle; }
            set
            {
                if (!ReferenceEquals(_pointCaptionStyle, value))
                {
                    _pointCaptionStyle = value;
                    RaisePropertyChangedEvent("PointCaptionStyle");
                }
            }
        }

        /// <summary>
        /// Возвращает строковое представление объекта.
        /// </summary>
        public override string ToString()
        {
            return "";
        }

        /// <summary>
        /// Создаёт глубокую копию объекта.
        /// </summary>
        public AirspaceVolumeStyle Clone()
        {
            // Unlike the Get…Style methods, this makes no null check, so every sub-style must be
            // non-null when Clone is called. ZIndex, MinZoom and MaxZoom are passed through
            // unchanged.
            return new AirspaceVolumeStyle(ZIndex, OpenStyle.Clone(), ClosedStyle.Clone(),
                                           this.NoteStyle.Clone(), PointCaptionStyle.Clone(), MinZoom, MaxZoom);
        }

        /// <summary>
        /// Возвращает список имён свойств объекта.
        /// </summary>
        public override List<string> GetProperties()
        {
            // This class's own names come first, in declaration order, followed by whatever
            // BaseStyle.GetProperties returns. Each name matches a public property name exactly.
            List<string> result = new List<string>();

            result.Add("OpenStyle");
            result.Add("ClosedStyle");
            result.Add("NoteStyle");
            result.Add("PointCaptionStyle");

            result.AddRange(base.GetProperties());

            return result;
        }

        /// <summary>
        /// Возвращает параметры отрисовки для открытой зоны.
        /// </summary>
        /// <param name="clone">
        /// Признак необходимости копирования.
        /// </param>
        public PolylineStyle GetOpenStyle(bool clone = true)
        {
            // With clone false, the stored instance itself is returned, so changes the caller
            // makes to it alter this style without going through the setter or its event.
            if (!clone)
            {
                return _openStyle;
            }

            // With clone true, a null field yields null instead of calling Clone on it.
            if (ReferenceEquals(null, _openStyle))
            {
                return null;
            }

            return _openStyle.Clone();
        }

        /// <summary>
        /// Возвращает параметры отрисовки для закрытой зоны.
        /// </summary>
        /// <param name="clone">
        /// Признак необходимости копирования.
        /// </param>
        public PolylineStyle GetClosedStyle(bool clone = true)
        {
            if (!clone)
            {
                return _closedStyle;
            }

            if (ReferenceEquals(null, _closedStyle))
            {
                return null;
            }

            return _closedStyle.Clone();
        }

        /// <summary>
        /// Возвращает параметры формуляра зоны.
        /// </summary>
        /// <param name="clone">
        /// Признак необходимости копирования.
        /// </param>
        public NoteStyle GetNoteStyle(bool clone = true)
        {
            if (!clone)
            {
                return _noteStyle;
            }

            if (ReferenceEquals(null, _noteStyle))
            {
                return null;
            }

            return _noteStyle.Clone();
        }

        /// <summary>
        /// Возвращает параметры отрисовки подписей точек границы зоны.
        /// </summary>
        /// <param name="clone">
        /// Признак необходимости копирования.
        /// </param>
        public CaptionStyle GetPointCaptionStyle(bool clone = true)
        {
            if (!clone)
            {
                return _pointCaptionStyle;
            }

            if (ReferenceEquals(null, _pointCaptionStyle))
            {
                return null;
            }

            return _pointCaptionStyle.Clone();
        }

        /// <summary>
        /// Возвращает список шрифтов, которые необходимы для отрисовки (Chart.OpenGL).
        /// </summary>
        public override List<Font> GetRequiredFonts()
        {
            // Only the point caption font and the note style's fonts are collected; the open and
            // closed polyline styles add none. Both _pointCaptionStyle and _noteStyle must be
            // non-null here.
            List<Font> result = new List<Font>()
            {
                _pointCaptionStyle.Font.Font
            };
            result.AddRange(_noteStyle.GetRequiredFonts());
            return result;
        }
    } //AirspaceVolumeStyle
}
