/*
 * Reads a readable label or description for a reflected property from its attributes. When no
 * matching attribute is present, it falls back to the property's ToString text.
 */
using System;
using System.ComponentModel;
using System.Reflection;

namespace BaseCommonLibrary
{
	public static class AttributesHandler
	{
		public static String GetDisplayName(PropertyInfo pr)
		{
			// A null property yields an empty string instead of an exception.
			if (null == pr)
				return "";
			// SDisplayNameAttribute is checked before the standard DisplayNameAttribute, so when a
			// property carries both, the first wins; inherited attributes are not searched.
			Attribute[] attributes = (Attribute[])pr.GetCustomAttributes(typeof(SDisplayNameAttribute), false);
			if (attributes.Length > 0) {
				return ((SDisplayNameAttribute)attributes[0]).DisplayName;
			} else {
				attributes = (Attribute[])pr.GetCustomAttributes(typeof(DisplayNameAttribute), false);
				if (attributes.Length > 0){
					return ((DisplayNameAttribute)attributes[0]).DisplayName;
				} else {
					return pr.ToString();
				}
			}

		}

		public static String GetDescription(PropertyInfo pr)
		{
			if (null == pr)
				return "";
			Attribute[] attributes = (Attribute[])pr.GetCustomAttributes(typeof(DescriptionAttribute), false);
			if (attributes.Length > 0)
			{
				return ((DescriptionAttribute)attributes[0]).Description;
			}
			else
			{
				return pr.ToString();
			}
		}
	}
}
