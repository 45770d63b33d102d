using System;
using System.ComponentModel;
using System.Globalization;

namespace BaseCommonLibrary
{
	/// <summary>
	/// String converter with the same validation through ConverterService.
	/// </summary>
	public class ValidatePropertyStringConverter : StringConverter
	{
		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			return ConverterService.ConvertFrom(base.ConvertFrom, context, culture, value);
		}
	}//public class ValidatePropertyStringConverter : StringConverter

	/// <summary>
	/// Shows a StringCover as its text and turns entered text into a StringCover, validated by
	/// ConverterService.
	/// </summary>
	public class ValidatePropertyStringCoverConverter : StringConverter
	{
		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			return ConverterService.ConvertFrom((c, cu, v) => new StringCover(v as string), context, culture, value);
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == typeof(string) && value is StringCover)
				return ((StringCover)value).Object;
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}//public class ValidatePropertyStringCoverConverter : StringConverter
}//namespace BaseCommonLibrary
