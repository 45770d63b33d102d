/*
 * Event arguments carrying one FlightChangedItem in a public field set at construction.
 */
#region Using Directives

using System;

#endregion

namespace ZENDALOR
{
	public class FlightChangedArgs : EventArgs
	{
		public FlightChangedItem Parameter;

		public FlightChangedArgs(FlightChangedItem parameter)
		{
			Parameter = parameter;
		}
	}
}
