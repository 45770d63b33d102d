using System;

namespace BaseCommonLibrary
{
	/// <summary>
	/// Sort key for ExpandConverter; properties without it count as 0.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	public class OrderAttribute : Attribute
	{
		public OrderAttribute(int order)
		{
			Order = order;
		}

		public int Order
		{
			get;
			set;
		}
	}//public class OrderAttribute : Attribute
}//namespace BaseCommonLibrary
