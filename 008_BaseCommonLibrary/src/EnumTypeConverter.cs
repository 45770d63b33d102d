/*
 * Enum converter that shows members by their DescriptionAttribute text and reads that text back.
 * Where a member has no description, its name is used instead. ConvertTo maps a value to its
 * field's description. ConvertFrom scans all fields for a matching description before parsing the
 * text as a name.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Globalization;

namespace BaseCommonLibrary
{
        public class EnumTypeConverter : EnumConverter
        {
                public EnumTypeConverter(Type enumType)
                        : base(enumType) { }

                public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
                {
                        // Only string is accepted in either direction, so the grid edits the value
                        // purely as text and the base EnumConverter's other conversions are not
                        // offered.
                        return ((destinationType == typeof(string)) ? (true) : (false));
                }

                public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
                {
                        return ((sourceType == typeof(string)) ? (true) : (false));
                }

                public override object ConvertTo(ITypeDescriptorContext context,
                                                                                 CultureInfo culture,
                                                                                 Object value,
                                                                                 Type destinationType)
                {
                        // A null value shows as an empty string.
                        if (ReferenceEquals(null, value))
                                return "";

                        // Enum.GetName returns null for a value matching no single member, such as
                        // a combination of flags, so the plain ToString text is used then.
                        string name = Enum.GetName(EnumType, value);
                        if (ReferenceEquals(null, name))
                                return value.ToString();
                        // For a single member, the field's DescriptionAttribute supplies the text.
                        // For example, a member Low marked [Description("low level")] shows as
                        // "low level", while an unmarked member shows its own name.
                        FieldInfo info = EnumType.GetField(name);
                        DescriptionAttribute da = (DescriptionAttribute)Attribute.GetCustomAttribute(info, typeof(DescriptionAttribute));
                        if (ReferenceEquals(null, da))
                                return value.ToString();
                        return da.Description;
                }

                public override object ConvertFrom(ITypeDescriptorContext context,
                                                                                   CultureInfo culture,
                                                                                   object value)
                {
                        Object Result = null;
                        // The loop does not stop at a match, so when two members share a
                        // description the last one in GetFields order wins. The cast to string
                        // requires string input, which CanConvertFrom is the gate for.
                        foreach (FieldInfo fi in EnumType.GetFields())
                        {
                                DescriptionAttribute da = (DescriptionAttribute)Attribute.GetCustomAttribute(fi, typeof(DescriptionAttribute));
                                if (!ReferenceEquals(null, da) && (string)value == da.Description)
                                        Result = Enum.Parse(EnumType, fi.Name);
                        }
                        // Text matching no description goes to Enum.Parse, which accepts member
                        // names and numeric text and throws on anything else.
                        if (ReferenceEquals(null, Result))
                                Result = Enum.Parse(EnumType, (string)value);
                        if (ReferenceEquals(null, Result))
                                Result = Enum.GetValues(EnumType).GetValue(0);
                        return Result;
                }//public override object ConvertFrom(
        }//public class EnumTypeConverter : EnumConverter
}//namespace BaseCommonLibrary
