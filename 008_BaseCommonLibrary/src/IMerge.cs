/*
 * Untyped and generic contracts for finding an object's counterpart in a list and comparing the
 * object with another one.
 */
using System.Collections.Generic;
using System.Collections;

namespace BaseCommonLibrary
{
	public interface IMerge
	{
		object FindEqual(IList objectsList);
		ICompareResults GetCompareResults(object other);
	}

	public interface IMerge<T>
	{
		T FindEqual(List<T> list);
		CompareResults<T> GetCompareResults(T another);
	}
}
