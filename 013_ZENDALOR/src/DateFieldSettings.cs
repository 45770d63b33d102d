using System;
using System.ComponentModel;
using BaseCommonLibrary;

namespace ZENDALOR
{
    /// <summary>
    /// Класс, содержащий параметры для разбора информационных полей, представляющих из себя дату.
    /// </summary>
    [Serializable()]
    [TypeConverter(typeof(ExpandConverter))]
    public class DateFieldSettings : SearchFieldBaseSettings
    {
        #region Конструкторы

        /// <summary>
        /// Создает новый экземпляр класса <see cref="DateFieldSettings"/>.
        /// </summary>
        public DateFieldSettings() : base()
        {
            // The name registered here is "DateFormatForRPL", not the property name
            // RplBeginEndDateFormat.
            _properties.Add("DateFormatForRPL");
            _properties.Add("HasYear");
        }

        /// <summary>
        /// Создает новый экземпляр класса <see cref="DateFieldSettings"/> как копию указанного экземпляра.
        /// </summary>
        public DateFieldSettings(DateFieldSettings other) : base(other)
        {
            _properties.Add("DateFormatForRPL");
            _properties.Add("HasYear");
            _rplBeginEndDateFormat = other._rplBeginEndDateFormat;
            _hasYear = other._hasYear;
        }

        #endregion // Конструкторы

        #region Поля и свойства

        private bool _rplBeginEndDateFormat = false;
        /// <summary>
        /// Используется ли формат даты RPL (ггММдд) для начала/окончания действия рейса.
        /// </summary>
        public bool RplBeginEndDateFormat
        {
            get { return _rplBeginEndDateFormat; }
            set { _rplBeginEndDateFormat = value; }
        }

        /// <summary>
        /// True by default, so the general date pattern accepts an optional year unless this is
        /// turned off.
        /// </summary>
        private bool _hasYear = true;
        /// <summary>
        /// Содержит ли номер года.
        /// </summary>
        public bool HasYear
        {
            get { return _hasYear; }
            set { _hasYear = value; }
        }

        /// <summary>
        /// Shared instance with RplBeginEndDateFormat set to true. Changing it affects every field
        /// that uses it.
        /// </summary>
        public static readonly DateFieldSettings DateFormatForRPL = new DateFieldSettings() { RplBeginEndDateFormat = true };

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
