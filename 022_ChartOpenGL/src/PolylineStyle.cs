using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using BaseCommonLibrary;

namespace Chart.OpenGL
{
    /// <summary>
    /// Стиль отображения полилайнов.
    /// </summary>
    [Serializable()]
    [TypeConverter(typeof(ExpandConverter))]
    public class PolylineStyle : BaseStyle
    {
        #region Поля

        /// <summary>
        /// Unlike CaptionStyle, the border defaults to a visible black pen.
        /// </summary>
        private PenInfo _borderPen = new PenInfo(Color.Black, 1);
        private BrushInfo _fillBrush = new BrushInfo(Color.Transparent);

        #endregion Поля
        #region Конструкторы

        /// <summary>
        /// Конструктор.
        /// </summary>
        public PolylineStyle(int zIndex = 0, PenInfo borderPen = null, BrushInfo fillBrush = null,
            double minZoom = 0, double maxZoom = double.MaxValue)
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
        }

        #endregion Конструкторы
        #region Свойства

        /// <summary>
        /// Перо, которым рисуется полилайн.
        /// </summary>
        [Category("Стиль")]
        [SDisplayName("Граница")]
        [Description("Параметры пера, которым рисуется граница.")]
        public PenInfo BorderPen
        {
            get { return _borderPen; }
            set
            {
                // Reference comparison, so assigning an equal copy still raises the change.
                if (!ReferenceEquals(_borderPen, value))
                {
                    _borderPen = value;
                    RaisePropertyChangedEvent("BorderPen");
                }
            }
        }
        /// <summary>
        /// Кисть, которой заливается полилайн.
        /// </summary>
        [Category("Стиль")]
        [SDisplayName("Заливка")]
        [Description("Кисть, которой выполняется заливка.")]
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

        #endregion Свойства
        #region Методы

        /// <summary>
        /// Дополнительно для показа.
        /// </summary>
        public override string ToString()
        {
            if (object.ReferenceEquals(null, _borderPen) == false)
            {
                return _borderPen.ToString();
            }
            return "";
        }
        /// <summary>
        /// Выполнить копирование объекта
        /// </summary>
        public PolylineStyle Clone()
        {
            // Throws if BorderPen or FillBrush has been set to null.
            return new PolylineStyle(ZIndex, BorderPen.Clone(), FillBrush.Clone(), MinZoom, MaxZoom);
        }
        /// <summary>
        /// Получить список имен полей и свойств, которые используются при редактировании объекта через
        /// редактор свойств. Если требуются свойства родительского класса, то необходимо вызвать
        /// base.GetProperties, а затем добавить свои свойства.
        /// </summary>
        /// <returns></returns>
        public override List<string> GetProperties()
        {
            List<string> propertyNames = new List<string>();
            // Editor order is the pen, then the fill, then the base properties.
            propertyNames.Add("BorderPen");
            propertyNames.Add("FillBrush");
            propertyNames.AddRange(base.GetProperties());
            return propertyNames;
        }

        /// <summary>
        /// Клонирование с целью получения защищенной копии (т.к. доступ по ссылке).
        /// </summary>
        /// <param name="clone">Выполнить клонирование? Если false, то будет возвращена ссылка на
        /// запрошенный объект</param>
        /// <returns></returns>
        public PenInfo GetBorderPen(bool clone = true)
        {
            // Returns the shared instance; changes to it bypass the change notification.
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
        /// Клонирование с целью получения защищенной копии (т.к. доступ по ссылке).
        /// </summary>
        /// <param name="clone">Выполнить клонирование? Если false, то будет возвращена ссылка на
        /// запрошенный объект</param>
        /// <returns></returns>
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

        #endregion Методы
    }
}
