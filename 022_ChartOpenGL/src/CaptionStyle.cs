using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using BaseCommonLibrary;

namespace Chart.OpenGL
{
    /// <summary>
    /// Стиль отображения текстовой надписи на графике.
    /// </summary>
    [Serializable()]
    [TypeConverter(typeof(ExpandConverter))]
    public class CaptionStyle : BaseStyle
    {
        #region Поля

        /// <summary>
        /// Defaults apply when a constructor argument is null; the arguments are used as given and
        /// are not copied.
        /// </summary>
        private FontInfo _font = new FontInfo(new Font(
            new FontFamily("Courier New"), 9.75f, FontStyle.Regular));
        private BrushInfo _foreground = new BrushInfo(Color.Black);
        private BrushInfo _fillBrush = new BrushInfo(Color.Transparent);
        private PenInfo _borderPen = new PenInfo(Color.Transparent, 1);

        #endregion Поля
        #region Конструкторы

        /// <summary>
        /// Конструктор.
        /// </summary>
        public CaptionStyle(int zIndex = 0, FontInfo font = null, BrushInfo foreground = null,
            BrushInfo fillBrush = null, PenInfo borderPen = null, double minZoom = 0, double maxZoom = double.MaxValue)
            : base(zIndex, minZoom, maxZoom)
        {
            if (object.ReferenceEquals(null, borderPen) == false)
            {
                _borderPen = borderPen;
            }
            if (object.ReferenceEquals(null, fillBrush) == false)
            {
                _fillBrush = fillBrush;
            }
            if (object.ReferenceEquals(null, font) == false)
            {
                _font = font;
            }
            if (object.ReferenceEquals(null, foreground) == false)
            {
                _foreground = foreground;
            }
        }
        /// <summary>
        /// Конструктор.
        /// </summary>
        public CaptionStyle(CaptionStyle other)
            : this(other.ZIndex, other.Font.Clone(), other.Foreground.Clone(), other.FillBrush.Clone(),
            other.BorderPen.Clone(), other.MinZoom, other.MaxZoom)
        {
        }

        #endregion Конструкторы
        #region Свойства

        /// <summary>
        /// Шрифт.
        /// </summary>
        [Category("Стиль")]
        [SDisplayName("Шрифт")]
        [Description("Используемый шрифт.")]
        public FontInfo Font
        {
            get { return _font; }
            set
            {
                // Reference comparison: assigning an equal but distinct object still raises the
                // change.
                if (!ReferenceEquals(_font, value))
                {
                    _font = value;
                    RaisePropertyChangedEvent("Font");
                }
            }
        }
        /// <summary>
        /// Цвет текста.
        /// </summary>
        [Category("Стиль")]
        [SDisplayName("Цвет")]
        [Description("Цвет текста надписи.")]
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
        /// Кисть, которой рисуется фон под надписью.
        /// </summary>
        [Category("Стиль")]
        [SDisplayName("Фон")]
        [Description("Цвет фона надписи.")]
        public BrushInfo FillBrush
        {
            get { return _fillBrush; }
            set
            {
                if (!ReferenceEquals(_fillBrush, value))
                {
                    _fillBrush = value;
                    RaisePropertyChangedEvent("FillBrush");
                }
            }
        }
        /// <summary>
        /// Рамка, которой рисуется рамка вокруг надписи.
        /// </summary>
        [Category("Стиль")]
        [SDisplayName("Рамка")]
        [Description("Параметры пера, которым рисуется рамка вокруг надписи.")]
        public PenInfo BorderPen
        {
            get { return _borderPen; }
            set
            {
                if (!ReferenceEquals(_borderPen, value))
                {
                    _borderPen = value;
                    RaisePropertyChangedEvent("BorderPen");
                }
            }
        }

        #endregion Свойства
        #region Методы

        /// <summary>
        /// Дополнительно для показа.
        /// </summary>
        public override string ToString()
        {
            if (object.ReferenceEquals(null, _foreground) == false)
            {
                return _foreground.ToString();
            }
            return "";
        }
        /// <summary>
        /// Выполнить копирование объекта.
        /// </summary>
        public CaptionStyle Clone()
        {
            // Clone has the same effect as the copy constructor; both throw if a nested style
            // object is null.
            return new CaptionStyle(ZIndex, Font.Clone(), Foreground.Clone(), FillBrush.Clone(),
                BorderPen.Clone(), MinZoom, MaxZoom);
        }
        /// <summary>
        /// Получить список имен полей и свойств, которые используются при редактировании объекта через
        /// редактор свойств. Если требуются свойства родительского класса, то необходимо вызвать
        /// base.GetProperties, а затем добавить свои свойства.
        /// </summary>
        /// <returns></returns>
        public override List<string> GetProperties()
        {
            // Own properties come before the base ones, and that order is the order they appear in
            // the editor.
            List<string> propertyNames = new List<string>();
            propertyNames.Add("Font");
            propertyNames.Add("Foreground");
            propertyNames.Add("FillBrush");
            propertyNames.Add("BorderPen");
            propertyNames.AddRange(base.GetProperties());
            return propertyNames;
        }

        /// <summary>
        /// Клонирование с целью получения защищенной копии (т.к. доступ по ссылке).
        /// </summary>
        /// <param name="clone">Выполнить клонирование? Если false, то будет возвращена ссылка на
        /// запрошенный объект</param>
        public FontInfo GetFont(bool clone = true)
        {
            // With clone false the caller gets the live object and its edits raise no property
            // change on this style.
            if (clone == false)
            {
                return _font;
            }
            if (object.ReferenceEquals(null, _font))
            {
                return null;
            }
            return _font.Clone();
        }
        /// <summary>
        /// Клонирование с целью получения защищенной копии (т.к. доступ по ссылке).
        /// </summary>
        /// <param name="clone">Выполнить клонирование? Если false, то будет возвращена ссылка на
        /// запрошенный объект</param>
        public BrushInfo GetForeground(bool clone = true)
        {
            if (clone == false)
            {
                return _foreground;
            }
            if (object.ReferenceEquals(null, _foreground))
            {
                return null;
            }
            return _foreground.Clone();
        }
        /// <summary>
        /// Клонирование с целью получения защищенной копии (т.к. доступ по ссылке).
        /// </summary>
        /// <param name="clone">Выполнить клонирование? Если false, то будет возвращена ссылка на
        /// запрошенный объект</param>
        public BrushInfo GetFillBrush(bool clone = true)
        {
            if (clone == false)
            {
                return _fillBrush;
            }
            if (object.ReferenceEquals(null, _fillBrush))
            {
                return null;
            }
            return _fillBrush.Clone();
        }
        /// <summary>
        /// Клонирование с целью получения защищенной копии (т.к. доступ по ссылке).
        /// </summary>
        /// <param name="clone">Выполнить клонирование? Если false, то будет возвращена ссылка на
        /// запрошенный объект</param>
        /// <returns></returns>
        public PenInfo GetBorderPen(bool clone = true)
        {
            if (clone == false)
            {
                return _borderPen;
            }
            if (object.ReferenceEquals(null, _borderPen))
            {
                return null;
            }
            return _borderPen.Clone();
        }
        /// <summary>
        /// Получить массив необходимых для отрисовки данного стиля шрифтов.
        /// </summary>
        /// <returns></returns>
        public override List<System.Drawing.Font> GetRequiredFonts()
        {
            // Throws if _font is null, because .Font is read without a check.
            return new List<System.Drawing.Font>(new Font[] { (_font).Font });
        }

        #endregion Методы
    }
}
