/*
 * Holds a set of flight attributes (number, date, airports, times, registration, type, entry and
 * exit points) as strings whose setters raise property-changed events through the base class.
 * Helpers resolve those strings into map points and an aircraft type, and FinfAirports caches the
 * two airport points. Equals requires number, departure airport and date to match exactly but lets
 * each remaining attribute match anything when either side leaves it blank.
 */
using System;

namespace ZENDALOR
{
    public class SearchFlightInfo : BaseCommonLibrary.BaseBeginEndUpdateClass, IEquatable<SearchFlightInfo>
    {
        public SearchFlightInfo() : base()
        { SetAllowRaiseEvents(true, false); SetRaisePropertyChangedEventsInEndUpdate(false, false); }

        private string _number;
        private DateTime? _flightDate;
        private string _departureAirport;
        /// <summary>
        /// Filled only by FinfAirports; there is no setter.
        /// </summary>
        private MapPoint _depAirport;
        private string _departureTime;
        private string _arrivialAirport;
        /// <summary>
        /// Filled by FinfAirports or set directly; unlike the string properties, its setter raises
        /// no change event.
        /// </summary>
        private MapPoint _destAirport;
        private string _regNumber;
        private string _aircraftType;
        private string _pointIn;
        private string _pointOut;

        public string Number
        {
            get { return _number; }
            set
            {
                _number = value;
                RaisePropertyChangedEvent("Number");
            }
        }

        public DateTime? FlightDate
        {
            get
            {
                return _flightDate;
            }

            set
            {
                _flightDate = value;
                RaisePropertyChangedEvent("FlightDate");
            }
        }

        public string DepartureAirport
        {
            get { return _departureAirport; }
            set
            {
                _departureAirport = value;
                RaisePropertyChangedEvent("DepartureAirport");
            }
        }

        public MapPoint DepAirport
        {
            get
            {
                return _depAirport;
            }
        }

        public string DepartureTime
        {
            get { return _departureTime; }
            set
            {
                _departureTime = value;
                RaisePropertyChangedEvent("DepartureTime");
            }
        }

        public string ArrivialAirport
        {
            get { return _arrivialAirport; }
            set
            {
                _arrivialAirport = value;
                RaisePropertyChangedEvent("ArrivialAirport");
            }
        }

        public MapPoint DestAirport
        {
            get
            {
                return _destAirport;
            }
            set
            {
                _destAirport = value;
            }
        }

        public string RegNumber
        {
            get { return _regNumber; }
            set
            {
                _regNumber = value;
                RaisePropertyChangedEvent("RegNumber");
            }
        }

        public string AircraftType
        {
            get
            {
                return _aircraftType;
            }
            set
            {
                _aircraftType = value;
                RaisePropertyChangedEvent("AircraftType");
            }
        }

        public string PointIn
        {
            get
            {
                return _pointIn;
            }

            set
            {
                _pointIn = value;
                RaisePropertyChangedEvent("PointIn");
            }
        }

        public string PointOut
        {
            get
            {
                return _pointOut;
            }
            set
            {
                _pointOut = value;
                RaisePropertyChangedEvent("PointOut");
            }
        }

        /// <summary>
        /// Joins the filled attributes as "Name = value" pairs separated by "; "; DepartureTime
        /// never appears.
        /// </summary>
        public override string ToString()
        {
            string s = "";
            if (!string.IsNullOrEmpty(_number)) s += ((!string.IsNullOrEmpty(s)) ? "; " : "") + "Number = " + _number;
            if (_flightDate.HasValue) s += ((!string.IsNullOrEmpty(s)) ? "; " : "") + "FlightDate = " + _flightDate.Value.ToString();
            if (!string.IsNullOrEmpty(_departureAirport)) s += ((!string.IsNullOrEmpty(s)) ? "; " : "") + "DepartureAirport = " + _departureAirport;
            if (!string.IsNullOrEmpty(_arrivialAirport)) s += ((!string.IsNullOrEmpty(s)) ? "; " : "") + "ArrivialAirport = " + _arrivialAirport;
            if (!string.IsNullOrEmpty(_regNumber)) s += ((!string.IsNullOrEmpty(s)) ? "; " : "") + "RegNumber = " + _regNumber;
            // These three are included whenever they are non-null, even when empty: Number "123"
            // with PointIn "" gives "Number = 123; PointIn = ".
            if (!object.ReferenceEquals(null, _aircraftType)) s += ((!string.IsNullOrEmpty(s)) ? "; " : "") + "AircraftType = " + _aircraftType;
            if (!object.ReferenceEquals(null, _pointIn)) s += ((!string.IsNullOrEmpty(s)) ? "; " : "") + "PointIn = " + _pointIn;
            if (!object.ReferenceEquals(null, _pointOut)) s += ((!string.IsNullOrEmpty(s)) ? "; " : "") + "PointOut = " + _pointOut;
            // With nothing filled, falls back to the base text.
            if (string.IsNullOrEmpty(s)) return base.ToString();
            return s;
        }

        public AircraftType GetAircraftType()
        {
            // Converts the stored type string into an AircraftType through FindType.
            return ZENDALOR.AircraftType.FindType(_aircraftType, " ");
        }

        public MapPoint GetPointIn()
        {
            return Manager.Map.FindPoint(_pointIn, null);
        }

        public MapPoint GetPointOut()
        {
            return Manager.Map.FindPoint(_pointOut, null);
        }

        /// <summary>
        /// Refreshes both cached map points from the current airport strings; DepAirport and
        /// DestAirport reflect changes to those strings only after this call.
        /// </summary>
        public void FinfAirports()
        {
            _depAirport = Manager.Map.FindPoint(_departureAirport, null);
            _destAirport = Manager.Map.FindPoint(_arrivialAirport, null);
        }

        /// <summary>
        /// Number, departure airport and date must be equal (ordinal string comparison, two null
        /// dates count as equal). Each other attribute matches when either side is null or
        /// whitespace, so a blank type equals both "T1" and "T2" although "T1" and "T2" are not
        /// equal to each other.
        /// </summary>
        public bool Equals(SearchFlightInfo other)
        {
            if ((_number == other._number) && (_departureAirport == other._departureAirport) && ((_flightDate == null && other._flightDate == null) || (_flightDate == other._flightDate)) &&
                (string.IsNullOrWhiteSpace(_aircraftType) || string.IsNullOrWhiteSpace(other._aircraftType) || (_aircraftType == other._aircraftType)) &&
                (string.IsNullOrWhiteSpace(_arrivialAirport) || string.IsNullOrWhiteSpace(other._arrivialAirport) || (_arrivialAirport == other._arrivialAirport)) &&

                (string.IsNullOrWhiteSpace(_pointIn) || string.IsNullOrWhiteSpace(other._pointIn) || (_pointIn == other._pointIn)) &&
                (string.IsNullOrWhiteSpace(_pointOut) || string.IsNullOrWhiteSpace(other._pointOut) || (_pointOut == other._pointOut)) &&
                (string.IsNullOrWhiteSpace(_regNumber) || string.IsNullOrWhiteSpace(other._regNumber) || (_regNumber == other._regNumber)))
                return true;
            return false;
        }
    }
}
