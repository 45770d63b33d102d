/*
 * Converter that shows a List<int> as numbers joined by "; " and parses edited text back into a
 * list. The parse goes through ConverterService, so the edited object can validate the result and
 * failures are reported.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Collections.Generic;

namespace BaseCommonLibrary
{
        public class ListOfIntsToStringConverter : CollectionConverter
        {
                public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
                {
                        return (destinationType == typeof(string));
                }

                public override Object ConvertTo(ITypeDescriptorContext context,
                                                                                 CultureInfo culture,
                                                                                 Object value,
                                                                                 Type destinationType)
                {
                        List<int> list = (List<int>)value;
                        // An empty list gives an empty string, and {3, 7} gives "3; 7".
                        string str = (list.Count == 0) ? "" : (list.Count == 1 ? list[0].ToString() : String.Join("; ", list));
                        return str;
                }

                public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
                {
                        return (sourceType == typeof(string));
                }

                /// <summary>
                /// The culture argument is not used; int.TryParse uses the current culture.
                /// </summary>
                private static ConvertFromDelegate _convertFrom = (ITypeDescriptorContext cont, CultureInfo cult, Object v) =>
                {
                        string str = (string)v;
                        str = str.Trim();
                        List<int> retVal = new List<int>();
                        if (!String.IsNullOrEmpty(str))
                        {
                                int res;
                                // Comma, period, semicolon and space all separate numbers. So "1,
                                // 2.3" splits into "1", "", "2" and "3" and becomes {1, 2, 3},
                                // meaning a decimal such as 2.3 yields two entries.
                                List<string> strs = new List<string>(str.Split(';', ',', '.', ' '));
                                foreach (string s in strs)
                                {
                                        // Tokens that int.TryParse rejects are dropped without an
                                        // error, such as empty tokens, letters or values beyond
                                        // the Int32 range.
                                        if (int.TryParse(s, out res))
                                                retVal.Add(res);
                                }
                        }
                        return retVal;
                };

                public override Object ConvertFrom(ITypeDescriptorContext context,
                                                                                   CultureInfo culture,
                                                                                   Object value)
                {
                        return ConverterService.ConvertFrom(_convertFrom, context, culture, value);
                }
        }//public class ListOfIntsToStringConverter : CollectionConverter
}//namespace BaseCommonLibrary
