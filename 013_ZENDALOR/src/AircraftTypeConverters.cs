/*
 * Gives property-grid editors a closed drop-down over shared registries of aircraft types and
 * performance categories. A registry is passed as a function and read on each call. Items are
 * shown with ToString, and typed text is matched back to an item the same way, ignoring case. The
 * two subclasses only bind the generic base to AircraftType.Types and AircraftType.Categories.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using BaseCommonLibrary;

namespace ZENDALOR
{
    // Property-grid converters over the shared registries AircraftType.Types and AircraftType.Categories,
    // made after CompanyTypeConverter: a closed drop-down list, shown and matched by ToString.
    public class RegistryTypeConverter<T> : TypeConverter where T : class
    {
        /// <summary>
        /// This holds a getter, not a list, so each call sees the current registry contents.
        /// </summary>
        private readonly Func<EventedList<T>> _registry;

        protected RegistryTypeConverter(Func<EventedList<T>> registry)
        {
            _registry = registry;
        }

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            // Exclusive values mean the editor offers only registry items, with no free text.
            return true;
        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            return new StandardValuesCollection(_registry());
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return destinationType == typeof(string);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // A null value is shown as an empty string.
            return object.ReferenceEquals(null, value) ? "" : value.ToString();
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            List<T> items;
            // The list is copied while its lock is held, and the search then runs on the copy
            // outside the lock.
            lock (_registry())
                items = new List<T>(_registry());
            // The match ignores case; no match yields null, and with duplicates the first in
            // registry order wins.
            return items.Find(item => string.Compare((string)value, item.ToString(), true) == 0);
        }
    }

    public class AircraftTypeConverter : RegistryTypeConverter<AircraftType>
    {
        public AircraftTypeConverter() : base(() => AircraftType.Types) { }
    }

    public class AircraftPerformanceCategoryConverter : RegistryTypeConverter<AircraftPerformanceCategory>
    {
        public AircraftPerformanceCategoryConverter() : base(() => AircraftType.Categories) { }
    }
}
