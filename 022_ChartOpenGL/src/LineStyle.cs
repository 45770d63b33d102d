using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using BaseCommonLibrary;

namespace Chart.OpenGL
{
    /// <summary>
    /// Стиль отображения линии, соединяющей точки на графике.
    /// </summary>
    [Serializable()]
    [TypeConverter(typeof(ExpandConverter))]
    public class LineStyle : BaseStyle
    {
        #region Поля

        private PenInfo _pen = new PenInfo(Color.Black, 1);

        #endregion Поля
        #region Конструкторы

        /// <summary>
        /// Конструктор.
        /// </summary>
        public LineStyle(int zIndex = 0, PenInfo pen = null,
            double minZoom = 0, double maxZoom = double.MaxValue)
            : base(zIndex, minZoom, maxZoom)
        {
            // A null pen keeps the default black pen of width 1.
            if (object.ReferenceEquals(null, pen) == false)
            {
                _pen = pen;
            }
        }
        /// <summary>
        /// Конструктор.
        /// </summary>
        public LineStyle(LineStyle other) : this(other.ZIndex, other.Pen.Clone(), other.MinZoom, other.MaxZoom)
        {
        }

        #endregion Конструкторы
        #region Свойства

        /// <summary>
        /// Перо, которым рисуется линия.
        /// </summary>
        [BaseCommonLibrary.SDisplayName("Линия")]
        [Category("Стиль")]
        [Description("Параметры пера, которым рисуется линия.")]
        public PenInfo Pen
        {
            get { return _pen; }
            set
            {
                // Only a different instance counts as a change.
                if (!ReferenceEquals(_pen, value))
                {
                    _pen = value;
                    RaisePropertyChangedEvent("Pen");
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
            if (object.ReferenceEquals(null, _pen) == false)
            {
                return _pen.ToString();
            }
            return "";
        }
        /// <summary>
        /// Выполнить копирование объекта
        /// </summary>
        public LineStyle Clone()
        {
            // Throws if Pen has been set to null.
            return new LineStyle(ZIndex, Pen.Clone(), MinZoom, MaxZoom);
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
            propertyNames.Add("Pen");
            propertyNames.AddRange(base.GetProperties());
            return propertyNames;
        }

        /// <summary>
        /// Клонирование с целью получения защищенной копии (т.к. доступ по ссылке).
        /// </summary>
        /// <param name="clone">Выполнить клонирование? Если false, то будет возвращена ссылка на
        /// запрошенный объект</param>
        public PenInfo GetPen(bool clone = true)
        {
            // Returns the shared pen without copying it.
            if (clone == false)
            {
                return _pen;
            }
            if (object.ReferenceEquals(null, _pen))
            {
                return null;
            }
            return _pen.Clone();
        }

        #endregion Методы
    }
}
