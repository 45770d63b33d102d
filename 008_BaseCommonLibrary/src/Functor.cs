/*
 * Declares a generic conversion delegate and a delegate matching the signature of
 * TypeConverter.ConvertFrom.
 */
using System;
using ZENDALOR;
using System.ComponentModel;


namespace BaseCommonLibrary
{
	public delegate R Convert<T, R>(T obj);
	public delegate object ConvertFromDelegate(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value);
}
