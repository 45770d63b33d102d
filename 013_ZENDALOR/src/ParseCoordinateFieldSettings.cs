using System;
using System.ComponentModel;
using BaseCommonLibrary;

namespace ZENDALOR
{
    /// <summary>
    /// Класс, содержащий параметры для разбора информационных полей, представляющих из себя географические координаты.
    /// </summary>
    [Serializable()]
    [TypeConverter(typeof(ExpandConverter))]
    public class ParseCoordinateFieldSettings : SearchFieldBaseSettings
    {
        #region Конструкторы

        /// <summary>
        /// Создает новый экземпляр класса <see cref="ParseCoordinateFieldSettings"/>.
        /// </summary>
        public ParseCoordinateFieldSettings() : base()
        {
            // Registers the property name with the base Settings so it takes part in its generic
            // property handling.
            _properties.Add("AllowMissingLatitudeLongitudeCode");
        }

        /// <summary>
        /// Создает новый экземпляр класса <see cref="ParseCoordinateFieldSettings"/> как копию указанного экземпляра.
        /// </summary>
        public ParseCoordinateFieldSettings(ParseCoordinateFieldSettings other) : base(other)
        {
            _properties.Add("AllowMissingLatitudeLongitudeCode");
            // The copy constructor must copy every field it registers. Missing one would silently
            // reset it.
            _allowMissingLatitudeLongitudeCode = other._allowMissingLatitudeLongitudeCode;
        }

        /// <summary>
        /// Создает новый экземпляр класса <see cref="ParseCoordinateFieldSettings"/> с указанным значением AllowMissingLatitudeLongitudeCode.
        /// </summary>
        public ParseCoordinateFieldSettings(bool allowMissingLatitudeLongitudeCode) : this()
        {
            // The chained this() call has already registered the property name.
            _allowMissingLatitudeLongitudeCode = allowMissingLatitudeLongitudeCode;
        }

        #endregion // Конструкторы

        #region Поля и свойства

        protected bool _allowMissingLatitudeLongitudeCode;

        #region Свойство AllowMissingLatitudeLongitudeCode (Допускать "левые" координаты)

        /// <summary>
        /// Допускать "левые" координаты (необходимо отключить флаг DashRequired).
        /// </summary>
        public bool AllowMissingLatitudeLongitudeCode
        {
            // Read in CoordinateField.CreateParseRegex, so changing it only takes effect when the
            // regex is rebuilt.
            get { return _allowMissingLatitudeLongitudeCode; }
            set { _allowMissingLatitudeLongitudeCode = value; }
        }

        #endregion // AllowMissingLatitudeLongitudeCode (Допускать "левые" координаты)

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
