/*
 * Converter that shows a List<double> as one line of numbers separated by "; " and parses such a
 * line back into a list. Parsing is done by a static delegate passed to
 * ConverterService.ConvertFrom, so the edited object can validate the new list and errors are
 * reported through that service's event.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Collections.Generic;

namespace BaseCommonLibrary
{
        public class ListOfDoublesToStringConverter : CollectionConverter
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
                        List<double> list = (List<double>)value;
                        // Numbers use the current culture's ToString. For example, {1.5, 2} under
                        // a comma-decimal culture shows as "1,5; 2", and an empty list shows as an
                        // empty string.
                        string str = (list.Count == 0) ? "" : (list.Count == 1 ? list[0].ToString() : String.Join("; ", list));
                        return str;
                }

                public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
                {
                        return (sourceType == typeof(string));
                }

                /// <summary>
                /// The culture argument is not used; every parse below uses
                /// CultureInfo.CurrentCulture. A null value throws inside the delegate, which
                /// ConverterService turns into a reported error.
                /// </summary>
                private static ConvertFromDelegate _convertFrom = (ITypeDescriptorContext cont, CultureInfo cult, Object v) =>
                {
                        string str = (string)v;
                        str = str.Trim();
                        List<double> retVal = new List<double>();
                        if (!String.IsNullOrEmpty(str))
                        {
                                double res;
                                // Splitting on both ';' and space yields empty tokens between "; "
                                // pairs. These fail every parse and are skipped without an error,
                                // as is any other unparsable token.
                                List<string> strs = new List<string>(str.Split(';', ' '));
                                foreach (string s in strs)
                                {
                                        // Each token is tried as typed, then with '.' turned into
                                        // ',', then with ',' turned into '.', so either decimal
                                        // mark is accepted. For example, under a comma-decimal
                                        // culture "1.5; 2" gives the tokens "1.5", "" and "2". The
                                        // token "1.5" fails first but succeeds as "1,5", and the
                                        // result is {1.5, 2}.
                                        if (Double.TryParse(s, NumberStyles.Float, CultureInfo.CurrentCulture, out res))
                                                retVal.Add(res);
                                        else if (Double.TryParse(s.Replace(".", ","), NumberStyles.Float, CultureInfo.CurrentCulture, out res))
                                                retVal.Add(res);
                                        else if (Double.TryParse(s.Replace(",", "."), NumberStyles.Float, CultureInfo.CurrentCulture, out res))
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
        }//public class ListOfDoublesToStringConverter : CollectionConverter
}//namespace BaseCommonLibrary
