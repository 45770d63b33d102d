/*
 * Holds the route-parsing settings: whether only point names and coordinates are parsed, optional
 * coordinate parse settings, and whether trace candidates are dropped. The constructors register
 * the two boolean names in the inherited _properties list, and the copy constructor clones the
 * coordinate settings.
 */
using System;
using BaseCommonLibrary;
using System.ComponentModel;

namespace ZENDALOR
{
    /// <summary>
    /// Because of [Serializable], an instance that holds coordinate settings can be serialized with
    /// a formatter only if ParseCoordinateFieldSettings is serializable too.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(ExpandConverter))]
    public class ParseField15Settings : SearchFieldBaseSettings
    {
        /// <summary>
        /// Только точки и координаты
        /// </summary>
        protected bool _parseOnlyPointNamesAndCoordinates;
        /// <summary>
        /// Параметры разбора координат
        /// </summary>
        protected ParseCoordinateFieldSettings _parseCoordinateFieldSettings;
        /// <summary>
        /// Не искать воздушные трассы
        /// </summary>
        private bool _notSearchAirways;

        /// <summary>
        /// Конструктор по умолчанию
        /// </summary>
        public ParseField15Settings()
        {
            // Only the two boolean settings are registered here; ParseCoordinateFieldSettings is
            // not added to _properties.
            _properties.Add("ParseOnlyPointNamesAndCoordinates");
            _properties.Add("NotSearchAirways");
        }

        /// <summary>
        /// Конструктор копирования
        /// </summary>
        /// <param name="other"></param>
        public ParseField15Settings(ParseField15Settings other): base(other)
        {
            _properties.Add("ParseOnlyPointNamesAndCoordinates");
            _properties.Add("NotSearchAirways");

            _parseOnlyPointNamesAndCoordinates = other._parseOnlyPointNamesAndCoordinates;
            // Clone gives the copy its own coordinate settings, so changing one instance's
            // settings does not affect the other. Null stays null.
            _parseCoordinateFieldSettings = object.ReferenceEquals(null, other._parseCoordinateFieldSettings) ? null : (ParseCoordinateFieldSettings)other._parseCoordinateFieldSettings.Clone();
            _notSearchAirways = other._notSearchAirways;
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="parseOnlyPointNamesAndCoordinates"></param>
        public ParseField15Settings(bool parseOnlyPointNamesAndCoordinates, ParseCoordinateFieldSettings parseCoordinateFieldSettings = null): this()
        {
            // Chains to the default constructor so the names are registered. NotSearchAirways
            // stays false, and the coordinate settings object is stored as passed, without
            // cloning.
            _parseOnlyPointNamesAndCoordinates = parseOnlyPointNamesAndCoordinates;
            _parseCoordinateFieldSettings = parseCoordinateFieldSettings;
        }

        /// <summary>
        /// The setters assign directly and raise no property-changed event.
        /// </summary>
        public bool ParseOnlyPointNamesAndCoordinates { get { return _parseOnlyPointNamesAndCoordinates; } set { _parseOnlyPointNamesAndCoordinates = value;} }

        public ParseCoordinateFieldSettings ParseCoordinateFieldSettings { get { return _parseCoordinateFieldSettings; } set { _parseCoordinateFieldSettings = value; } }

        public bool NotSearchAirways { get { return _notSearchAirways; } set { _notSearchAirways = value; } }

        /// <summary>
        /// Вывести строку с информацie об объекте
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return base.ToString();
        }

    }
}
