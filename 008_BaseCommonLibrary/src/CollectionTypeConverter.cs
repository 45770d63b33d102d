using System;
using System.ComponentModel;
using System.Globalization;

namespace BaseCommonLibrary
{
	/// <summary>
	/// Collection converter that shows ShowText (copied by ExpandConverter from
	/// CollectionTypeAttribute) in place of the collection.
	/// </summary>
	public class CollectionTypeConverter : CollectionConverter
	{
		public CollectionTypeConverter()
		{
			ShowText = "< Список ... >";
		}

		public string ShowText { get; set; }

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == typeof(string))
				return ShowText;
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}//public class CollectionTypeConverter : CollectionConverter
}//namespace BaseCommonLibrary
