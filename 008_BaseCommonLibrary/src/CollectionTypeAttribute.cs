/*
 * Property attribute holding placeholder text, which ExpandConverter copies into a property's
 * CollectionTypeConverter as its ShowText.
 */
using System;

namespace BaseCommonLibrary
{
	[AttributeUsage(AttributeTargets.Property)]
	public class CollectionTypeAttribute : Attribute
	{
		public CollectionTypeAttribute()
			: base() 
		{
			ShowText = "< Список ... >";
		}

		public string ShowText
		{
			get;
			set;
		}
	}//public class CollectionTypeAttribute : Attribute
}//namespace BaseCommonLibrary
