using System.Collections.Generic;
using System.Linq;
using Xunit;
using Xunit.Abstractions;

[assembly: TestCollectionOrderer("Tests.WorkstationsLast", "Tests")]

namespace Tests
{
	// A started workstation leaves its windows subscribed to Manager's static events, so the tests that
	// start one run after all the others.
	public class WorkstationsLast : ITestCollectionOrderer
	{
		public IEnumerable<ITestCollection> OrderTestCollections(IEnumerable<ITestCollection> testCollections)
		{
			return testCollections.OrderBy(c => c.DisplayName.Contains(nameof(GuiStartTests)) ? 1 : 0).ThenBy(c => c.DisplayName);
		}
	}
}
