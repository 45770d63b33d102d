/*
 * Private serializable enum nested in Map naming radius kinds; none is the default.
 */
using System;

namespace ZENDALOR
{
	public partial class Map
	{
		[Serializable]
		private enum RadiusType
		{
			none,
			RType,
			RABAType,
			WType,
		}
	}
}
