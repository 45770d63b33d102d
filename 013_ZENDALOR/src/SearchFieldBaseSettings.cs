/*
 * Holds three flags shared by field search settings: RightToLeft, FromNewLine and DashRequired.
 * Their names are registered in the inherited property list, so derived settings for dates and
 * coordinates append their own names after these. Setters report changes through the inherited
 * property-changed event.
 */
using System;
using BaseCommonLibrary;

namespace ZENDALOR
{
    /// <summary>
    /// Класс, содержащий параметры для разбора текстов.
    /// </summary>
    [Serializable()]
    public class SearchFieldBaseSettings : Settings
    {
        #region Конструкторы

        /// <summary>
        /// Создает новый экземпляр класса <see cref="SearchFieldBaseSettings"/>.
        /// </summary>
        public SearchFieldBaseSettings()
            : base()
        {
            // Both constructors register the same three names, so a derived constructor gets them
            // before its own whichever one it chains to.
            _properties.Add("RightToLeft");
            _properties.Add("FromNewLine");
            _properties.Add("DashRequired");
        }

        /// <summary>
        /// Создает новый экземпляр класса <see cref="SearchFieldBaseSettings"/> как копию указанного экземпляра.
        /// </summary>
        public SearchFieldBaseSettings(SearchFieldBaseSettings other)
            : base(other)
        {
            _properties.Add("RightToLeft");
            _properties.Add("FromNewLine");
            _properties.Add("DashRequired");
            // The copy assigns the fields directly, so no property-changed event is raised while a
            // copy is being built.
            _rightToLeft = other._rightToLeft;
            _fromNewLine = other._fromNewLine;
            _dashRequired = other._dashRequired;
        }

        #endregion // Конструкторы

        #region Поля и свойства

        protected bool _rightToLeft;
        public bool RightToLeft
        {
            get { return _rightToLeft; }
            set
            {
                // The event fires only on a real change, and assigning the current value again is
                // silent. The other two flags follow the same rule.
                if (_rightToLeft != value)
                {
                    _rightToLeft = value;
                    RaisePropertyChangedEvent("RightToLeft");
                }
            }
        }

        protected bool _fromNewLine;
        public bool FromNewLine
        {
            get { return _fromNewLine; }
            set
            {
                if (_fromNewLine != value)
                {
                    _fromNewLine = value;
                    RaisePropertyChangedEvent("FromNewLine");
                }
            }
        }

        protected bool _dashRequired;
        public bool DashRequired
        {
            get { return _dashRequired; }
            set
            {
                if (_dashRequired != value)
                {
                    _dashRequired = value;
                    RaisePropertyChangedEvent("DashRequired");
                }
            }
        }

        #endregion // Поля и свойства

        #region Методы

        /// <summary>
        /// Возвращает строку, представляющую текущий объект.
        /// </summary>
        /// <returns>
        /// Строка, представляющая текущий объект.
        /// </returns>
        public override string ToString()
        {
            return base.ToString();
        }

        #endregion // Методы
    }
}
