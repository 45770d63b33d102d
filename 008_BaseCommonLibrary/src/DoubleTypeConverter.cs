/*
 * Converts doubles to and from strings for designer editing. Output uses a settable format string,
 * "G" by default, and input accepts either a comma or a dot as the decimal separator. The file
 * also declares an attribute that carries a format string for a property.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace BaseCommonLibrary
{
  /// <summary>
  /// Convertador para числа с плавающей запятой
  /// </summary>
  public class DoubleTypeConverter : DoubleConverter
  {
    private string _formatString = "G";

    public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
    {
      return (destinationType == typeof(string));
    }

    public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
    {
      return (sourceType == typeof(string));
    }

    public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
    {
      return ((double)value).ToString(_formatString);
    }

    public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
    {
      // Commas become dots first, so "1,5" parses where the dot is the decimal separator. If that
      // parse fails, dots are turned back into commas for comma cultures. Both parses use the
      // current culture, not the culture argument.
      var s = value.ToString().Replace(',', '.');
      try
      {
        return double.Parse(s);
      }
      catch
      {
        return double.Parse(s.Replace('.', ','));
      }
    }

    public string FormatString
    {
      get
      {
        return _formatString;
      }
      set
      {
        _formatString = value;
      }
    }
  }

  /// <summary>
  /// Атрибут для установки строки формата данный
  /// </summary>
  [AttributeUsage(AttributeTargets.Property)]
  public class FormatStringAttribute : Attribute
  {
    public FormatStringAttribute(string formatString)
    {
      FormatString = formatString;
    }
    public string FormatString { get; set; }
  }
  
}
