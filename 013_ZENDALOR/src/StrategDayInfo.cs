using System;
using System.Collections.Generic;
using System.Linq;
using BaseCommonLibrary;

namespace ZENDALOR
{
    /// <summary>
    /// Holds information about one day in strateg horizont
    /// </summary>
    [Serializable()]
    [System.ComponentModel.TypeConverter(typeof(ExpandConverter))]
    public class StrategDayInfo
    {
        /// <summary>
        /// Map generated for actual day in massirovka
        /// </summary>
        Map _actualMap;
        /// <summary>
        /// Day on this object holds information
        /// </summary>
        DateTime _day = DateTime.MinValue;
        /// <summary>
        /// Holds all Flights this day
        /// </summary>
        List<Flight> _flights = new List<Flight>();
        /// <summary>
        /// Holds all Restrictions on this day
        /// </summary>
        List<Restriction> _restrictions = new List<Restriction>();

        /// <summary>
        /// A new instance has Day set to DateTime.MinValue, no map, and empty lists.
        /// </summary>
        public StrategDayInfo()
        {
        }

        /// <summary>
        /// Day, on which holds informatin
        /// </summary>
        public DateTime Day
        {
            get { return _day; }
            set { _day = value; }
        }
        /// <summary>
        /// Map for this date, loaded from DB.
        /// </summary>
        public Map ActualMap
        {
            get { return _actualMap; }
            set { _actualMap = value; }
        }
        /// <summary>
        /// Returns all Flights of the day
        /// </summary>
        public List<Flight> Flights
        {
            // The list has no setter. It is never null, and callers fill it in place.
            get { return _flights; }
        }
        /// <summary>
        /// Returns all Restrictions on the day
        /// </summary>
        public List<Restriction> Restrictions
        {
            // This list is also never replaced, so callers add restrictions to it directly.
            get { return _restrictions; }
        }
        /// <summary>
        /// Returns date in String Presentation
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Only the date part is shown: two-digit day, full month name in the current culture,
            // then the four-digit year.
            return _day.Date.ToString("dd MMMM yyyy");
        }
    }

}
