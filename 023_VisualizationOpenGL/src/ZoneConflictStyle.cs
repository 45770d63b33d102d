/*
 * A note style for zone-conflict labels that adds no settings of its own. Its constructors and
 * Clone forward to NoteStyle, and Clone returns the derived type.
 */
using System;
using System.ComponentModel;
using BaseCommonLibrary;
using Chart.OpenGL;

namespace Visualization.OpenGL
{
    /// <summary>
    /// Стиль визуализатора конфликта со зоной.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(ExpandConverter))]
    public class ZoneConflictStyle : NoteStyle
    {
        #region Construction and destruction

        public ZoneConflictStyle(int zIndex = 0, PenInfo borderPen = null, FontInfo headerFont = null, BrushInfo headerForeground = null, BrushInfo headerFillBrush = null, FontInfo contentFont = null, BrushInfo contentForeground = null, BrushInfo contentFillBrush = null, LineStyle lineStyle = null, double minZoom = 0, double maxZoom = double.MaxValue) : base(zIndex, borderPen, headerFont, headerForeground, headerFillBrush, contentFont, contentForeground, contentFillBrush, lineStyle, minZoom, maxZoom)
        {
        }
        /// <summary>
        /// Copy constructor that clones every pen, font, brush and line style, so the copy shares
        /// no sub-object with the source. The source and each of those members must be non-null,
        /// since Clone is called on them directly.
        /// </summary>
        public ZoneConflictStyle(ZoneConflictStyle other) : this(other.ZIndex, other.BorderPen.Clone(), other.HeaderFont.Clone(), other.HeaderForeground.Clone(), other.HeaderFillBrush.Clone(), other.ContentFont.Clone(), other.ContentForeground.Clone(), other.ContentFillBrush.Clone(), other.LineStyle.Clone(), other.MinZoom, other.MaxZoom)
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Клонирует стиль.
        /// </summary>
        /// <returns>Клон стиля.</returns>
        public new ZoneConflictStyle Clone()
        {
            // Builds the same deep copy as the copy constructor from this instance's members, with
            // the same non-null requirement.
            return new ZoneConflictStyle(ZIndex, BorderPen.Clone(), HeaderFont.Clone(), HeaderForeground.Clone(), HeaderFillBrush.Clone(), ContentFont.Clone(), ContentForeground.Clone(), ContentFillBrush.Clone(), LineStyle.Clone(), MinZoom, MaxZoom);
        }

        #endregion
    }
}
