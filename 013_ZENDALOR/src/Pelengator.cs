/*
 * Holds a direction finder's code, azimuth, delta, location and state as properties that raise
 * change events only when the value changes. The static constructor creates one shared instance,
 * Current, and sets its location and Delta from Utils.Settings through the setters.
 */
using System;
using System.ComponentModel;
using ZENDALOR;
using ZENDALOR.Common;
using BaseCommonLibrary;

namespace ZENDALOR
{
    [Serializable]
    [TypeConverter(typeof(ExpandConverter))]
    public class Pelengator : BaseCommonLibrary.BaseBeginEndUpdateClass
    {
        #region Fields

        int _code;
        double _azimuth;
        double _delta;
        Coordinate _location;
        PelengState _pelengState;


        #endregion


        /// <summary>
        /// SetAllowRaiseEvents(true, false) is called before any property is set, including before
        /// the static constructor sets Location and Delta on Current.
        /// </summary>
        public Pelengator()
        {
            SetAllowRaiseEvents(true, false);
        }

        public int Code
        {
            get 
            {
                return _code;
            }
            set 
            {
                if (_code != value)
                {
                    _code = value;
                    RaisePropertyChangedEvent("Code");
                }
            }
        }

        public double Azimuth
        {
            get 
            {
                return _azimuth;
            }
            set 
            {
                // Equals is used instead of != so that NaN counts as equal to NaN. With !=, a NaN
                // value would raise Azimuth on every set; Delta follows the same rule.
                if (!_azimuth.Equals(value))
                {
                    _azimuth = value;
                    RaisePropertyChangedEvent("Azimuth");
                }
            }
        }

        public double Delta
        {
            get 
            {
                return _delta;
            }
            set 
            {
                if (!_delta.Equals(value))
                {
                    _delta = value;
                    RaisePropertyChangedEvent("Delta");
                }
            }
        }

        public Coordinate Location
        {
            get 
            {
                return _location;
            }
            set 
            {
                // != on Coordinate compares references unless Coordinate overloads the operator,
                // so an equal but distinct Coordinate may still raise Location.
                if (_location != value)
                {
                    _location = value;
                    RaisePropertyChangedEvent("Location");
                }
            }
        }



        public PelengState PelengState
        {
            get 
            {
                return _pelengState;
            }
            set 
            {
                if (_pelengState != value)
                {
                    _pelengState = value;
                    RaisePropertyChangedEvent("PelengState");
                }
            }
        }

        public override string ToString()
        {
            return String.Format("Code: {0}, Azimuth: {1}, Delta: {2}, Location: {3}, PelengState: {4}", _code, _azimuth, _delta, _location, _pelengState);
        }

        #region Singletone

        /// <summary>
        /// Assigned only in the static constructor and exposed without a setter, so Current always
        /// refers to the same instance and only its properties change.
        /// </summary>
        static Pelengator _current;
        public static Pelengator Current
        {
            get { return _current; }
        }

        static Pelengator()
        {
            _current = new Pelengator();
            _current.Location = Coordinate.FromGeographical(Utils.Settings.PelengatorLocationLatitude,
                Utils.Settings.PelengatorLocationLongitude);
            // Delta is half the configured precision; for example, a precision of 4 gives 2.
            _current.Delta = Utils.Settings.PelengatorPrecision / 2;
        }

        #endregion
    }
}
