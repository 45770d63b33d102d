/*
 * Lets a property grid show and accept booleans under the texts held in True and False, and passes
 * everything else to BooleanConverter. The drop-down always offers true then false, each shown
 * through ConvertTo.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace BaseCommonLibrary
{
	/// <summary>
	/// Boolean converter that shows and parses the True/False texts ExpandConverter copies from
	/// BooleanTypeAttribute.
	/// </summary>
	public class BooleanTypeConverter : BooleanConverter
	{
		public BooleanTypeConverter()
		{
			True = "True";
			False = "False";
		}

		public string True { get; set; }

		public string False { get; set; }

		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			string text = value as string;
			// The match is exact and case-sensitive. A value that is not a string makes text null
			// and goes to the base, as does text matching neither word; if both words are equal,
			// True wins.
			if (text == True)
				return true;
			if (text == False)
				return false;
			return base.ConvertFrom(context, culture, value);
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == typeof(string) && value is bool)
				return (bool)value ? True : False;
			return base.ConvertTo(context, culture, value, destinationType);
		}

		public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			return new StandardValuesCollection(new[] { true, false });
		}
	}//public class BooleanTypeConverter : BooleanConverter
}//namespace BaseCommonLibrary
