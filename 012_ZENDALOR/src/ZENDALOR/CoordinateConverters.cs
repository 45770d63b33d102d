using System;
using System.ComponentModel;
using System.Globalization;
using BaseCommonLibrary;

namespace ZENDALOR
{
	/// <summary> Показывает точку в таблице свойств строкой текущего формата (<see cref="Coordinate.DefaultFormat"/>),
	/// разбирает введённую строку тем же форматом и раскрывает широту, долготу и прочие свойства точки. </summary>
	public class CoordinateConverter : ExpandConverter
	{
		/// <summary>
		/// Strings are accepted in addition to whatever ExpandConverter accepts.
		/// </summary>
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
		}

		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			// The culture argument is not used; the text format is whatever Coordinate.Parse
			// reads.
			if (value is string)
				return Coordinate.Parse((string)value);
			return base.ConvertFrom(context, culture, value);
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == typeof(string) && value is Coordinate)
				return value.ToString();
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}//public class CoordinateConverter : ExpandConverter

	/// <summary> Широта точки строкой текущего формата координат. </summary>
	public class LatitudeConverter : DoubleConverter
	{
		/// <summary>
		/// Only strings go through ParseLatitude; other source types fall back to DoubleConverter.
		/// </summary>
		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			if (value is string)
				return ConverterService.ConvertFrom((c, cu, v) => Coordinate.DefaultFormat.ParseLatitude((string)v), context, culture, value);
			return base.ConvertFrom(context, culture, value);
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == typeof(string) && value is double)
				return Coordinate.DefaultFormat.LatitudeToString(Coordinate.FromGeographical((double)value, 0));
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}//public class LatitudeConverter : DoubleConverter

	/// <summary> Долгота точки строкой текущего формата координат. </summary>
	public class LongitudeConverter : DoubleConverter
	{
		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			if (value is string)
				return ConverterService.ConvertFrom((c, cu, v) => Coordinate.DefaultFormat.ParseLongitude((string)v), context, culture, value);
			return base.ConvertFrom(context, culture, value);
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == typeof(string) && value is double)
				return Coordinate.DefaultFormat.LongitudeToString(Coordinate.FromGeographical(0, (double)value));
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}//public class LongitudeConverter : DoubleConverter
}
