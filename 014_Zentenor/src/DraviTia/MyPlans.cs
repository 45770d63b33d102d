/*
 * Data record pairing a decimal plan id with a flight date.
 */
using System;

namespace DraviTia
{
	public class MyPlans
	{
		#region Data
		public virtual decimal	PlansId		{ get; set; }
		public virtual DateTime FlyDate		{ get; set;	}
		#endregion

		#region Constructor
		public MyPlans() { }
		#endregion

	}
}
