/*
 * Settings for TelegramTypeField that add one switch, ServiceTypes, to the search settings they
 * derive from; when it is true, the field's regexes match only the service types.
 */
using System;

namespace ZENDALOR
{
    [Serializable]
    [System.ComponentModel.TypeConverter(typeof(BaseCommonLibrary.ExpandConverter))]
    public class TelegramTypeFieldParseSettings : SearchFieldBaseSettings
    {
        protected bool _serviceTypes;

        public TelegramTypeFieldParseSettings()
        {
            _properties.Add("ServiceTypes");
        }

        /// <summary>
        /// Copy constructor: the base copies its own state, this constructor registers the property
        /// name again, and ServiceTypes is copied here.
        /// </summary>
        public TelegramTypeFieldParseSettings(TelegramTypeFieldParseSettings other)
            : base(other)
        {
            _properties.Add("ServiceTypes");

            _serviceTypes = other._serviceTypes;
        }

        public bool ServiceTypes
        {
            get
            {
                return _serviceTypes;
            }
            set
            {
                _serviceTypes = value;
            }
        }
    }
}
