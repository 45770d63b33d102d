/*
 * Event arguments carrying one Flight, fixed at construction and exposed read-only.
 */
#region Using Directives

using System;

#endregion

namespace ZENDALOR
{
	public class FlightEventArgs : EventArgs
	{
		private readonly Flight _flight;

		public FlightEventArgs(Flight flight)
		{
			_flight = flight;
		}

		public Flight Flight
		{
			get { return _flight; }
		}
	}
}
