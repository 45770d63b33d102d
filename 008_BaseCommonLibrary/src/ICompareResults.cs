/*
 * Untyped view of a comparison between two objects: their differences, the comparison result type
 * and the chosen merge decision.
 */
using System;
using System.Collections.Generic;

namespace BaseCommonLibrary
{
	public interface ICompareResults
	{
		object FirstObject { get; set; }
		object SecondObject { get; set; }

		object GetResultObject();
		List<CRDiff> Differences { get; }

		CompareResultsType Type { get; set; }
		CompareDecisionType Decision { get; set; }
	}
}
