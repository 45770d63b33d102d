/*
 * Standard framework converters for char, integer, floating-point, decimal, TimeSpan and DateTime
 * properties, each changed only in ConvertFrom. Each one passes its base ConvertFrom to
 * ConverterService.ConvertFrom. Text the base type cannot parse, or a value the edited object
 * rejects through IValidateProperty, then raises ShowErrorMessage and the property's current value
 * is returned instead of an exception reaching the grid.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace BaseCommonLibrary
{
	public class ValidatePropertyCharConverter : CharConverter
	{
		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			// base.ConvertFrom is bound as a delegate, so the inherited parsing rules stay
			// unchanged. For example, typing "ab" for a char fails in CharConverter, the message
			// is reported, and the old char is returned.
			return ConverterService.ConvertFrom(base.ConvertFrom, context, culture, value);
		}
	}//public class ValidatePropertyCharConverter : CharConverter

	public class ValidatePropertyInt16Converter : Int16Converter
	{
		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			// For example, "70000" is out of range for Int16, so the base converter throws, the
			// message is reported, and the old value is kept.
			return ConverterService.ConvertFrom(base.ConvertFrom, context, culture, value);
		}
	}//public class ValidatePropertyInt16Converter : Int16Converter

	public class ValidatePropertyUInt16Converter : UInt16Converter
	{
		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			// Negative text such as "-1" is rejected by UInt16Converter and handled the same way.
			return ConverterService.ConvertFrom(base.ConvertFrom, context, culture, value);
		}
	}//public class ValidatePropertyUInt16Converter : UInt16Converter

	public class ValidatePropertyInt32Converter : Int32Converter
	{
		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			Console.WriteLine("--- ValidatePropertyInt32Converter.ConvertFrom ---");
			// Int32 values also pass through the edited object's validation before being accepted.
			return ConverterService.ConvertFrom(base.ConvertFrom, context, culture, value);
		}
	}//public class ValidatePropertyInt32Converter : Int32Converter

	public class ValidatePropertyInt64Converter : Int64Converter
	{
		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			return ConverterService.ConvertFrom(base.ConvertFrom, context, culture, value);
		}
	}//public class ValidatePropertyInt64Converter : Int64Converter

	public class ValidatePropertyUInt64Converter : UInt64Converter
	{
		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			// Text outside the UInt64 range, or negative text, fails in the base converter and
			// keeps the previous value.
			return ConverterService.ConvertFrom(base.ConvertFrom, context, culture, value);
		}
	}//public class ValidatePropertyUInt64Converter : UInt64Converter

	public class ValidatePropertySingleConverter : SingleConverter
	{
		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			// Floating-point text is parsed by the base converter with the culture the caller
			// passes.
			return ConverterService.ConvertFrom(base.ConvertFrom, context, culture, value);
		}
	}//public class ValidatePropertySingleConverter : SingleConverter

	public class ValidatePropertyDoubleConverter : DoubleConverter
	{
		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			return ConverterService.ConvertFrom(base.ConvertFrom, context, culture, value);
		}
	}//public class ValidatePropertyDoubleConverter : DoubleConverter

	public class ValidatePropertyDecimalConverter : DecimalConverter
	{
		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			// Decimal text follows the same route, so a validator can reject values by range, not
			// just by format.
			return ConverterService.ConvertFrom(base.ConvertFrom, context, culture, value);
		}
	}//public class ValidatePropertyDecimalConverter : DecimalConverter

	public class ValidatePropertyTimeSpanConverter : TimeSpanConverter
	{
		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			// TimeSpan text is parsed by TimeSpanConverter; unparsable input is reported and the
			// previous TimeSpan stays.
			return ConverterService.ConvertFrom(base.ConvertFrom, context, culture, value);
		}
	}//public class ValidatePropertyTimeSpanConverter : TimeSpanConverter

	public class ValidatePropertyDateTimeConverter : DateTimeConverter
	{
		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			// DateTimeConverter parses with the supplied culture; a failed parse or a rejected
			// date keeps the previous value.
			return ConverterService.ConvertFrom(base.ConvertFrom, context, culture, value);
		}
	}//public class ValidatePropertyDateTimeConverter : DateTimeConverter
}//namespace BaseCommonLibrary
