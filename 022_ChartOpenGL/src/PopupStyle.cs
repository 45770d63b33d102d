/*
 * Caption style for popups, fixed at the top z-order (int.MaxValue) and the full zoom range from 0
 * to double.MaxValue, with the zoom limits hidden from editing.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using BaseCommonLibrary;

namespace Chart.OpenGL
{
    /// <summary>
    /// Стиль отображения поясняющей текстовой надписи на графике.
    /// </summary>
    [Serializable()]
    [TypeConverter(typeof(ExpandConverter))]
    public class PopupStyle : CaptionStyle
    {
        #region Конструкторы

        /// <summary>
        /// Конструктор.
        /// </summary>
        public PopupStyle(FontInfo font = null, BrushInfo foreground = null,
            BrushInfo fillBrush = null, PenInfo borderPen = null)
            : base(int.MaxValue, font, foreground, fillBrush, borderPen, 0, double.MaxValue)
        {
            ShowMinMaxZoomProperties = false;
        }

        #endregion Конструкторы
        #region Методы

        /// <summary>
        /// Выполнить копирование объекта.
        /// </summary>
        public new PopupStyle Clone()
        {
            // ZIndex and zoom limits are not passed on; the constructor resets them to its fixed
            // values, so any changed values are lost in the copy.
            return new PopupStyle(Font.Clone(), Foreground.Clone(), FillBrush.Clone(), BorderPen.Clone());
        }

        #endregion Методы
    }
}
