/*
 * Reflection helpers for enums: they read Description and attachment attributes from enum members
 * and list names and values. They also combine, remove and test flag bits, and look a value up by
 * its description or attachment. Every method first checks that the type is an enum and otherwise
 * throws ArgumentException. The flag operations fall back to plain behaviour when the enum has no
 * FlagsAttribute.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.ComponentModel;

namespace BaseCommonLibrary
{
	public static class EnumHandler
	{
		#region Статические методы
		#region Атрибуты
		#region Description
		/// <summary>
		/// Usable as an extension on any object, but a non-enum argument throws.
		/// </summary>
		public static String GetEnumDescription(this Object member)
		{
			if (!member.GetType().IsEnum)
			{
				throw (new ArgumentException("Тип T не является перечислением."));
			}
			// A value with no single named member has no field of that name: a combined flags
			// value prints as "A, B" and an undefined number prints as digits. GetField then
			// returns null, and the ToString text is returned.
			FieldInfo fi = member.GetType().GetField(member.ToString());
			if (null == fi)
				return member.ToString();
			Object[] attributes = fi.GetCustomAttributes(typeof(DescriptionAttribute), false);
			if (attributes.Length > 0)
			{
				return ((DescriptionAttribute)attributes[0]).Description;
			}
			else
			{
				return member.ToString();
			}
		}
		#endregion Description

		#region Attachment
		public static Object GetEnumAttachment(Object member)
		{
			if (!member.GetType().IsEnum)
			{
				throw (new ArgumentException("Тип T не является перечислением."));
			}
			// Attachment attributes are read from the member's field, and the first one found is
			// used; a member without one gives null.
			Attribute[] attributes = (Attribute[])member.GetType().
				GetField(member.ToString()).GetCustomAttributes(typeof(AttachmentAttribute), false);
			if (attributes.Length > 0)
			{
				return ((AttachmentAttribute)attributes[0]).Attachment;
			}
			return null;
		}
		#endregion Attachment

		#region Attachment2
		public static Object GetEnumAttachment2(this Object member)
		{
			if (!member.GetType().IsEnum)
			{
				throw (new ArgumentException("Тип T не является перечислением."));
			}
			Attribute[] attributes = (Attribute[])member.GetType().
				GetField(member.ToString()).GetCustomAttributes(typeof(Attachment2Attribute), false);
			if (attributes.Length > 0)
			{
				return ((Attachment2Attribute)attributes[0]).Attachment;
			}
			return null;
		}
		#endregion Attachment2
		#endregion Атрибуты

		#region GetEnumNames
		public static List<String> GetEnumNames(Type enumType)
		{
			if (!enumType.IsEnum)
			{
				throw (new ArgumentException("Тип T не является перечислением."));
			}
			// Names come in the order Enum.GetNames returns them.
			return new List<String>(Enum.GetNames(enumType));
		}
		#endregion GetEnumNames

		#region GetEnumValues
		public static List<Object> GetEnumValues(Type enumType)
		{
			if (!enumType.IsEnum)
			{
				throw (new ArgumentException("Тип T не является перечислением."));
			}
			Array valuesArray = Enum.GetValues(enumType);
			// The values are copied into an Object array, so each list element is a boxed enum
			// value; an empty enum gives an empty list.
			Object[] valuesFlags = new Object[valuesArray.Length];
			if (valuesArray.Length > 0)
			{
				valuesArray.CopyTo(valuesFlags, 0);
			}
			return new List<Object>(valuesFlags);
		}

		/// <summary>
		/// T has no enum constraint, so the enum check happens at run time.
		/// </summary>
		public static List<T> GetEnumValues<T>()
		{
			if (!typeof(T).IsEnum)
			{
				throw (new ArgumentException("Тип T не является перечислением."));
			}
			Array valuesArray = Enum.GetValues(typeof(T));
			T[] valuesFlags = new T[valuesArray.Length];
			if (valuesArray.Length > 0)
			{
				valuesArray.CopyTo(valuesFlags, 0);
			}
			return new List<T>(valuesFlags);
		}
		#endregion GetEnumValues

		#region Join
		public static T Join<T>(T firstEnumValue, params T[] anotherEnumValues)
		{
			Type enumType = typeof(T);
			if (!enumType.IsEnum)
			{
				throw (new ArgumentException("Тип T не является перечислением."));
			}
			// Without FlagsAttribute, the other values are ignored and the first is returned
			// unchanged.
			Attribute[] flagsAttributes = (Attribute[])enumType.GetCustomAttributes(typeof(FlagsAttribute), false);
			if (flagsAttributes.Length == 0)
				return firstEnumValue;
			// Example with Read=1 and Write=2: Join(Read, Write) ORs 1 and 2 into 3.
			Int32 result = Convert.ToInt32(firstEnumValue);
			foreach (T val in anotherEnumValues)
				result |= Convert.ToInt32(val);
			return (T)Enum.ToObject(enumType, result);
		} 
		#endregion Join

		#region Disjoin
		public static T Disjoin<T>(T firstEnumValue, params T[] anotherEnumValues)
		{
			Type enumType = typeof(T);
			if (!enumType.IsEnum)
			{
				throw (new ArgumentException("Тип T не является перечислением."));
			}
			Attribute[] flagsAttributes = (Attribute[])enumType.GetCustomAttributes(typeof(FlagsAttribute), false);
			if (flagsAttributes.Length == 0)
				return firstEnumValue;
			Int32 result = Convert.ToInt32(firstEnumValue);
			// Each listed value's bits are cleared: with Read=1 and Write=2, Disjoin(3, Write)
			// gives 3 & ~2 = 1.
			foreach (T val in anotherEnumValues)
				result &= ~Convert.ToInt32(val);
			return (T)Enum.ToObject(enumType, result);
		} 
		#endregion Disjoin

		#region Contains
		public static bool Contains<T>(T value, T search)
		{
			Type enumType = typeof(T);
			if (!enumType.IsEnum)
			{
				throw (new ArgumentException("Тип T не является перечислением."));
			}
			Attribute[] flagsAttributes = (Attribute[])enumType.GetCustomAttributes(typeof(FlagsAttribute), false);
			// A non-flags enum is compared by plain equality.
			if (flagsAttributes.Length == 0)
				return value.Equals(search);
			Int32 testFlags = Convert.ToInt32(search);
			// True when every bit of search is set in value: (3 & 2) == 2 is true. A search of 0
			// is contained in any value.
			return (Convert.ToInt32(value) & testFlags) == testFlags;
		}
		#endregion Contains

		#region GetEnumValueByDescription
		public static T GetEnumValueByDescription<T>(String descrition)
		{
			Type enumType = typeof(T);
			if (!enumType.IsEnum)
			{
				throw (new ArgumentException("Тип T не является перечислением."));
			}
			// The first value whose Description matches exactly is taken, in GetEnumValues order.
			Object result = GetEnumValues(typeof(T)).Find(delegate(Object v) { return GetEnumDescription(v) == descrition; });
			if (null != result && Enum.IsDefined(typeof(T), result))
				return (T)result;
			// With no match, the first entry of Enum.GetValues is returned as a default instead of
			// an error.
			return (T)Enum.GetValues(typeof(T)).GetValue(0);
		}
		#endregion GetEnumValueByDescription

		#region GetEnumValueByAttachment
		public static T GetEnumValueByAttachment<T>(String attachment)
		{
			Type enumType = typeof(T);
			if (!enumType.IsEnum)
			{
				throw (new ArgumentException("Тип T не является перечислением."));
			}
			// Members without an attachment give null, which never equals the searched string.
			Object result = GetEnumValues(typeof(T)).Find(delegate(Object v) { return attachment.Equals((String)GetEnumAttachment(v)); });
			if (null != result && Enum.IsDefined(typeof(T), result))
				return (T)result;
			return (T)Enum.GetValues(typeof(T)).GetValue(0);
		}
		#endregion GetEnumValueByAttachment

		#region FlagsToStringByDescription
		/// <summary>
		/// Builds a delimited list of descriptions for every enum value whose bits are all set in
		/// flags.
		/// </summary>
		public static String FlagsToStringByDescription<T>(Object flags, Char delimiter, bool allowZero)
		{
			String result = String.Empty;
			GetEnumValues(typeof(T)).ForEach(delegate(Object f)
			{
				// A zero value is contained in any flags, so it is only listed when allowZero is
				// set. A composite member such as ReadWrite=3 is listed too when all of its bits
				// are present.
				if ((allowZero || (Int32)f != 0) && 
					((Int32)flags & (int)f) == (int)f)
				{
					result = result + GetEnumDescription(f) + delimiter;
				}
			});
			// Example: flags 3 with descriptions "read" and "write" and the delimiter ',' builds
			// "read,write," and the trim gives "read,write". The trim removes the delimiter from
			// both ends.
			result = result.Trim(delimiter);
			return result;
		}
		#endregion FlagsToStringByDescription

		#endregion Статические методы
	}
}
