/*
 * Property attribute holding the display texts for true and false, which ExpandConverter copies
 * into a property's BooleanTypeConverter.
 */
using System;

namespace BaseCommonLibrary
{
	[AttributeUsage(AttributeTargets.Property)]
	public class BooleanTypeAttribute : Attribute
	{
		public BooleanTypeAttribute()
			: base() 
		{
			True = "True";
			False = "False";
		}

		public string True
		{
			get;
			set;
		}

		public string False
		{
			get;
			set;
		}
	}//public class BooleanTypeAttribute : Attribute
}//namespace BaseCommonLibrary
