/*
 * Untyped filter contract that tests single items, filters lists and builds a request condition
 * string.
 */
using System.Collections.Generic;

namespace BaseCommonLibrary
{
	public interface IFilter
	{
		string Name { get; }
		object Tag { get; set; }

		bool Match(object item);
		List<object> GetSubList(List<object> items);
		string GetRequestCondition();
	}
}
