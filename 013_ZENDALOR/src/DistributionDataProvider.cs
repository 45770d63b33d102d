/*
 * Supplies the flight list for a Distribution through an abstract GetFlights method. The local
 * implementation ignores its argument and copies the shared FlightManager.Flights collection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using BaseCommonLibrary;

namespace ZENDALOR
{
    [Serializable]
    [TypeConverter(typeof (ExpandConverter))]
    public abstract class DistributionDataProvider
    {
        #region Methods

        public abstract List<Flight> GetFlights(Distribution d);

        #endregion
    }
    
    [Serializable]
    [TypeConverter(typeof (ExpandConverter))]
    public class LocalDataProvider : DistributionDataProvider
    {
        #region Methods

        public override List<Flight> GetFlights(Distribution d)
        {
            List<Flight> flights = new List<Flight>();
            // Copying under the lock gives the caller a snapshot that later changes to the shared
            // list do not affect.
            lock (FlightManager.Flights)
            {
                flights.AddRange(FlightManager.Flights);
            }
            return flights;
        }
        #endregion
    }
}
