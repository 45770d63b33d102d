/*
 * Lets a property grid pick a company from the shared Company.Companies list and convert it to and
 * from text. A company is shown as its ToString text, and typed text is turned back into the
 * company whose text matches.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using BaseCommonLibrary;


namespace ZENDALOR
{
    public class CompanyTypeConverter : TypeConverter
    {
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;  // закрыт ли список для ручного редактирования
        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            return new StandardValuesCollection(Company.Companies);
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return destinationType == typeof(string);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // A null value shows as an empty string instead of failing in the cast below.
            if (object.ReferenceEquals(null, value))
                return "";
            Company comp = (Company)value;
            return comp.ToString();
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            string stValue = (string)value;
            List<Company> comps;
            // The list is copied while holding a lock on Company.Companies, and the search then
            // runs over the copy without the lock.
            lock(Company.Companies)
                comps = new List<Company>(Company.Companies);
            for (int i = 0; i < comps.Count; i++)
            {
                // Matching ignores case, and the first company in list order wins: text "abc"
                // returns a company shown as "ABC". With no match the result is null.
                if (string.Compare(stValue, comps[i].ToString(), true) == 0)
                    return comps[i];
            }
            return null;
        }
    }

    
}
