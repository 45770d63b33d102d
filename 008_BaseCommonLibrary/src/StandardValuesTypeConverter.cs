/*
 * Converters that offer a property grid a drop-down of standard values for strings, chars and
 * Int16, plus the attribute that declares those values on a property. Each converter starts with
 * an empty, non-exclusive list. ExpandConverter fills Exclusive and StandardValues from a
 * StandardValuesTypeAttribute, converting the attribute's objects to the converter's element type.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;

namespace BaseCommonLibrary
{
	public class StandardValuesTypeConverter : StringConverter
	{
		public StandardValuesTypeConverter()
		{
			Exclusive = false;
			StandardValues = new List<Object>();
		}

		public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			// With an empty list no drop-down is offered, and the converter behaves like its base
			// type.
			return (StandardValues.Count > 0);
		}

		public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
		{
			// Exclusive limits the user to listed values only while the list is non-empty, so an
			// empty exclusive list still allows free text.
			return (Exclusive && StandardValues.Count > 0);
		}

		public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			// The collection is built from the current list on each call, so values assigned after
			// construction are picked up.
			return new StandardValuesCollection(StandardValues);
		}


		public bool Exclusive { set; get; }

		public List<Object> StandardValues { set; get; }
	}//public class StandardValuesTypeConverter : StringConverter

	[AttributeUsage(AttributeTargets.Property)]
	public class StandardValuesTypeAttribute : Attribute
	{
		public StandardValuesTypeAttribute() : this(false) { }

		/// <summary>
		/// Given only a flag, params yields an empty array and therefore an empty list. For
		/// example, [StandardValuesType(true, "A", "B")] gives an exclusive list of two strings.
		/// </summary>
		public StandardValuesTypeAttribute(bool exclusive, params Object[] standardValues)
		{
			Exclusive = exclusive;
			StandardValues = new List<Object>(standardValues);
		}


		public bool Exclusive
		{
			set;
			get;
		}

		public List<Object> StandardValues
		{
			set;
			get;
		}
	}//public class StandardValuesTypeAttribute : Attribute

	/// <summary>
	/// Same pattern as StandardValuesTypeConverter for char properties; ExpandConverter fills its
	/// list through Convert.ToChar.
	/// </summary>
	public class CharStandardValuesTypeConverter : CharConverter
	{
		public CharStandardValuesTypeConverter()
		{
			Exclusive = false;
			StandardValues = new List<char>();
		}

		public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			return (StandardValues.Count > 0);
		}

		public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
		{
			return (Exclusive && StandardValues.Count > 0);
		}

		public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			return new StandardValuesCollection(StandardValues);
		}


		public bool Exclusive { set; get; }

		public List<char> StandardValues { set; get; }
	}//public class CharStandardValuesTypeConverter : CharConverter

	/// <summary>
	/// Same pattern for Int16 properties, filled through Convert.ToInt16.
	/// </summary>
	public class Int16StandardValuesTypeConverter : Int16Converter
	{
		public Int16StandardValuesTypeConverter()
		{
			Exclusive = false;
			StandardValues = new List<Int16>();
		}

		public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			return (StandardValues.Count > 0);
		}

		public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
		{
			return (Exclusive && StandardValues.Count > 0);
		}

		public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			return new StandardValuesCollection(StandardValues);
		}


		public bool Exclusive { set; get; }

		public List<Int16> StandardValues { set; get; }
	}//public class Int16StandardValuesTypeConverter : Int16Converter
}//namespace BaseCommonLibrary
