using System;

namespace BaseCommonLibrary
{
	/// <summary>
	/// A property name with its OrderAttribute value; sorts by the order.
	/// </summary>
	public class OrderPair : IComparable<OrderPair>
	{
		public OrderPair(string name, int order)
		{
			Name = name;
			Order = order;
		}

		public string Name { get; }

		public int Order { get; }

		public int CompareTo(OrderPair other)
		{
			return Order.CompareTo(other.Order);
		}
	}//public class OrderPair : IComparable<OrderPair>
}//namespace BaseCommonLibrary
